/*
 * Defines one weapon animation record: a required int ID, an AnimName string, and a StartTime
 * float written as a 4-byte fixed32.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResWeaponAnim")]
  public class ResWeaponAnim : IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
  
    private string _AnimName;
    [ProtoMember(2, IsRequired = true, Name=@"AnimName", DataFormat = DataFormat.Default)]
    public string AnimName
    {
      get { return _AnimName; }
      set { _AnimName = value; }
    }
  
    /// <summary>
    /// StartTime is stored as given, and nothing here checks it against the animation's length.
    /// </summary>
    private EvalueFloat _StartTime = new EvalueFloat();
    [ProtoMember(3, IsRequired = true, Name=@"StartTime", DataFormat = DataFormat.FixedSize)]
    public float StartTime
    {
      get { return _StartTime.m_value; }
      set { _StartTime.m_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
