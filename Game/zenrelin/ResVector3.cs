/*
 * Defines a three-float position that ResNPC lists as bornPos; each component is required and
 * written as a 4-byte fixed32.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResVector3")]
  public class ResVector3 : IExtensible
  {
    /// <summary>
    /// Each component sits in its own float wrapper created with the object. With FixedSize, a full
    /// vector always takes 12 bytes of payload.
    /// </summary>
    private EvalueFloat _x = new EvalueFloat();
    [ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = DataFormat.FixedSize)]
    public float x
    {
      get { return _x.m_value; }
      set { _x.m_value = value; }
    }
  
    private EvalueFloat _y = new EvalueFloat();
    [ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = DataFormat.FixedSize)]
    public float y
    {
      get { return _y.m_value; }
      set { _y.m_value = value; }
    }
  
    private EvalueFloat _z = new EvalueFloat();
    [ProtoMember(3, IsRequired = true, Name=@"z", DataFormat = DataFormat.FixedSize)]
    public float z
    {
      get { return _z.m_value; }
      set { _z.m_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
