/*
 * Defines one sign-in reward record. A nested ResSignInID key is followed by required ints for
 * itemID, itemNum, vipLv and rewardTimes. ResSignInRewardList collects these records.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResSignInReward")]
  public class ResSignInReward : IExtensible
  {
    /// <summary>
    /// The nested key starts null, unlike the wrapped ints, and holds a reference to a ResSignInID
    /// object.
    /// </summary>
    private ResSignInID _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.Default)]
    public ResSignInID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
  
    private EvalueInit _itemID = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name=@"itemID", DataFormat = DataFormat.TwosComplement)]
    public int itemID
    {
      get { return _itemID.m_value; }
      set { _itemID.m_value = value; }
    }
  
    private EvalueInit _itemNum = new EvalueInit();
    [ProtoMember(3, IsRequired = true, Name=@"itemNum", DataFormat = DataFormat.TwosComplement)]
    public int itemNum
    {
      get { return _itemNum.m_value; }
      set { _itemNum.m_value = value; }
    }
  
    /// <summary>
    /// vipLv and rewardTimes are plain required ints, and nothing here checks them against itemNum
    /// or each other.
    /// </summary>
    private EvalueInit _vipLv = new EvalueInit();
    [ProtoMember(4, IsRequired = true, Name=@"vipLv", DataFormat = DataFormat.TwosComplement)]
    public int vipLv
    {
      get { return _vipLv.m_value; }
      set { _vipLv.m_value = value; }
    }
  
    private EvalueInit _rewardTimes = new EvalueInit();
    [ProtoMember(5, IsRequired = true, Name=@"rewardTimes", DataFormat = DataFormat.TwosComplement)]
    public int rewardTimes
    {
      get { return _rewardTimes.m_value; }
      set { _rewardTimes.m_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
