/*
 * Defines a protobuf-net message carrying one required int, weapon, under tag 1, kept in a wrapper
 * and written as a varint.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"TrainerMasterweapon")]
  public class TrainerMasterweapon : IExtensible
  {
    private EvalueInit _weapon = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name=@"weapon", DataFormat = DataFormat.TwosComplement)]
    public int weapon
    {
      get { return _weapon.m_value; }
      set { _weapon.m_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
