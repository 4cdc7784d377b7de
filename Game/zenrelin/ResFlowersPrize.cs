/*
 * Defines one prize record: a required ID, two lists of PrizeItem, and three required ints named
 * text, title and sender. ResFlowersPrizeList collects these records. The lists are not marked
 * required, so when they are empty they add no bytes to the message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResFlowersPrize")]
  public class ResFlowersPrize : IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// This list is getter-only, so protobuf-net fills this existing instance on read, and
    /// deserializing into a used object appends to it.
    /// </summary>
    private readonly List<PrizeItem> _prizeitem = new List<PrizeItem>();
    [ProtoMember(2, Name=@"prizeitem", DataFormat = DataFormat.Default)]
    public List<PrizeItem> prizeitem
    {
      get { return _prizeitem; }
    }
  
    /// <summary>
    /// text, title and sender are ints rather than strings, and each is written as a required
    /// varint.
    /// </summary>
    private EvalueInit _text = new EvalueInit();
    [ProtoMember(3, IsRequired = true, Name=@"text", DataFormat = DataFormat.TwosComplement)]
    public int text
    {
      get { return _text.m_value; }
      set { _text.m_value = value; }
    }
  
    private EvalueInit _title = new EvalueInit();
    [ProtoMember(4, IsRequired = true, Name=@"title", DataFormat = DataFormat.TwosComplement)]
    public int title
    {
      get { return _title.m_value; }
      set { _title.m_value = value; }
    }
  
    private EvalueInit _sender = new EvalueInit();
    [ProtoMember(5, IsRequired = true, Name=@"sender", DataFormat = DataFormat.TwosComplement)]
    public int sender
    {
      get { return _sender.m_value; }
      set { _sender.m_value = value; }
    }
    /// <summary>
    /// This second PrizeItem list has its own tag, 6, so its entries never mix with those under tag
    /// 2.
    /// </summary>
    private readonly List<PrizeItem> _guildprizeitem = new List<PrizeItem>();
    [ProtoMember(6, Name=@"guildprizeitem", DataFormat = DataFormat.Default)]
    public List<PrizeItem> guildprizeitem
    {
      get { return _guildprizeitem; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
