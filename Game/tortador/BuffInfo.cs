/*
 * Defines a protobuf message named BuffInfo as a plain class of ten integer fields, which
 * protobuf-net reads and writes by field number. The first five members are required, so they
 * always go on the wire. The last five are optional: they are left out when they hold zero, and
 * they stay at zero when a read finds them absent. The class has no logic. Unknown fields met on
 * read are kept in the extension store, so a re-serialized copy carries them along.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"BuffInfo")]
  public class BuffInfo : ProtoBuf.IExtensible
  {
    
    private int _bid;
    /// <summary>
    /// Field number 1 is the wire identity of this member, and renumbering it breaks every peer
    /// that still uses the old number. TwosComplement writes a plain varint, so 300 takes two bytes
    /// (0xAC 0x02) while any negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bid
    {
      get { return _bid; }
      set { _bid = value; }
    }

    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private long _targetRid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"targetRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetRid
    {
      get { return _targetRid; }
      set { _targetRid = value; }
    }

    private long _carriaerRid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"carriaerRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long carriaerRid
    {
      get { return _carriaerRid; }
      set { _carriaerRid = value; }
    }

    /// <summary>
    /// From tag 6 on, a zero value cannot be told apart from a missing field, because protobuf-net
    /// skips writing a member that equals its DefaultValue.
    /// </summary>
    private long _curHP = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"curHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long curHP
    {
      get { return _curHP; }
      set { _curHP = value; }
    }

    private int _relive = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"relive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relive
    {
      get { return _relive; }
      set { _relive = value; }
    }

    private int _key = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }

    private int _targetType = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetType
    {
      get { return _targetType; }
      set { _targetType = value; }
    }

    private long _fromRid = default(long);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"fromRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long fromRid
    {
      get { return _fromRid; }
      set { _fromRid = value; }
    }
    /// <summary>
    /// Lazily holds fields read from the wire that match no member here. GetExtensionObject creates
    /// the store only when createIfMissing is true; otherwise it can return null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
