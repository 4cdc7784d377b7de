/*
 * Defines a month and day key that ResSignInReward nests as its required ID. Both ints are written
 * as required varints under tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResSignInID")]
  public class ResSignInID : IExtensible
  {
    /// <summary>
    /// These are plain ints with no range check, so a month of 13 or a day of 0 passes through
    /// unchanged.
    /// </summary>
    private EvalueInit _month = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name=@"month", DataFormat = DataFormat.TwosComplement)]
    public int month
    {
      get { return _month.m_value; }
      set { _month.m_value = value; }
    }
  
    private EvalueInit _day = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name=@"day", DataFormat = DataFormat.TwosComplement)]
    public int day
    {
      get { return _day.m_value; }
      set { _day.m_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
