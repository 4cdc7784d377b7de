/*
 * Defines an id and num pair that ResFlowersPrize lists in both prizeitem and guildprizeitem;
 * protobuf-net writes both members as required varints.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"PrizeItem")]
  public class PrizeItem : IExtensible
  {
    private EvalueInit _id = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }
  
    private EvalueInit _num = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
  
    /// <summary>
    /// Unknown tags met on read are kept here so they survive a rewrite.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
