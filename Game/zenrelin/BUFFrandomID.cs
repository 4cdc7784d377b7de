/*
 * Defines a two-part key, an id and a level, that BUFFrandom uses to label its BUFF list. Both
 * ints are required and are written as varints under tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"BUFFrandomID")]
  public class BUFFrandomID : IExtensible
  {
    private EvalueInit _id = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }
  
    /// <summary>
    /// IsRequired makes protobuf-net write level even when its value is 0, so a zero level still
    /// appears on the wire.
    /// </summary>
    private EvalueInit _level = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
