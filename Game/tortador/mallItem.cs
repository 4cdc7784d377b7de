/*
 * Describes one entry through thirteen integer fields on protobuf tags 1 to 13, numbered in
 * alphabetical order of their names: all_limit_num, buy_times, discount, is_hot, item_id,
 * limit_num, mall_id, priority, role_level, time_begin, time_end, type and vip_level. The type
 * only stores these values; no member compares buy_times with either limit or checks time_begin
 * against time_end, so any such rule lives with the caller. Every field is a TwosComplement
 * varint, and every tag is below 16, so each key takes one byte.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"mallItem")]
  public class mallItem : global::ProtoBuf.IExtensible
  {
    private int _all_limit_num;
    /// <summary>
    /// With protobuf-net's implicit zero defaults a 0 here is not written, so a reader cannot tell
    /// a zero limit from an absent one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"all_limit_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int all_limit_num
    {
      get { return _all_limit_num; }
      set { _all_limit_num = value; }
    }
    private int _buy_times;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buy_times
    {
      get { return _buy_times; }
      set { _buy_times = value; }
    }
    private int _discount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int discount
    {
      get { return _discount; }
      set { _discount = value; }
    }
    private int _is_hot;
    /// <summary>
    /// is_hot is an int rather than a bool, so any integer value round-trips unchanged, not just 0
    /// and 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_hot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int is_hot
    {
      get { return _is_hot; }
      set { _is_hot = value; }
    }
    private int _item_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private int _limit_num;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"limit_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int limit_num
    {
      get { return _limit_num; }
      set { _limit_num = value; }
    }
    private int _mall_id;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mall_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mall_id
    {
      get { return _mall_id; }
      set { _mall_id = value; }
    }
    private int _priority;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int priority
    {
      get { return _priority; }
      set { _priority = value; }
    }
    private int _role_level;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"role_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int role_level
    {
      get { return _role_level; }
      set { _role_level = value; }
    }
    private int _time_begin;
    /// <summary>
    /// time_begin and time_end are 32-bit ints; a value of 100000000 takes four varint bytes, and
    /// anything from 268435456 upward takes five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"time_begin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time_begin
    {
      get { return _time_begin; }
      set { _time_begin = value; }
    }
    private int _time_end;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"time_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time_end
    {
      get { return _time_end; }
      set { _time_end = value; }
    }
    private int _type;
    /// <summary>
    /// Tag 12 with varint wire type gives key byte 0x60, so a type of 2 is sent as 60 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _vip_level;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip_level
    {
      get { return _vip_level; }
      set { _vip_level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
