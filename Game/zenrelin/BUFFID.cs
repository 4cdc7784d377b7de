/*
 * Defines a protobuf-net message that carries one required int id under tag 1, written as a
 * varint; BUFFrandom stores a list of these as its BUFF entries.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"BUFFID")]
  public class BUFFID : IExtensible
  {
    /// <summary>
    /// The int lives in the m_value of a wrapper created with the object, so the property never
    /// reaches through a null wrapper.
    /// </summary>
    private EvalueInit _id = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
