/*
 * Protobuf-net message with six required scalars (used_times, newComming, curcharm_value,
 * cur_rank, flowerid99_times, receive_new99) and two repeated fields (recv_flowers of
 * FlowerRecvInfo, curday_sendlist of longs). Scalars are always written. The lists are get-only,
 * created empty, appended to on read, and omitted when empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"SCSendflowersDataRsp")]
  public class SCSendflowersDataRsp : IExtensible
  {
    /// <summary>
    /// Field declaration order differs from tag order. The wire layout follows tags 1–8, so
    /// reordering these declarations changes nothing on the wire.
    /// </summary>
    private int _used_times;
    private bool _newComming;
    private int _curcharm_value;
    private int _cur_rank;
    private int _flowerid99_times;
    private bool _receive_new99;
    private readonly List<FlowerRecvInfo> _recv_flowers = new List<FlowerRecvInfo>();
    private readonly List<long> _curday_sendlist = new List<long>();
    [ProtoMember(1, IsRequired = true, Name=@"used_times", DataFormat = DataFormat.TwosComplement)]
    public int used_times
    {
      get { return _used_times; }
      set { _used_times = value; }
    }

    /// <summary>
    /// A bool with DataFormat.Default is written as a varint 0 or 1. Being required, false is sent
    /// too.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"newComming", DataFormat = DataFormat.Default)]
    public bool newComming
    {
      get { return _newComming; }
      set { _newComming = value; }
    }
    /// <summary>
    /// Tag 3 sits between two scalar tags; each FlowerRecvInfo is written as its own
    /// length-prefixed element.
    /// </summary>
    [ProtoMember(3, Name=@"recv_flowers", DataFormat = DataFormat.Default)]
    public List<FlowerRecvInfo> recv_flowers
    {
      get { return _recv_flowers; }
    }
    [ProtoMember(4, IsRequired = true, Name=@"curcharm_value", DataFormat = DataFormat.TwosComplement)]
    public int curcharm_value
    {
      get { return _curcharm_value; }
      set { _curcharm_value = value; }
    }
    [ProtoMember(5, IsRequired = true, Name=@"cur_rank", DataFormat = DataFormat.TwosComplement)]
    public int cur_rank
    {
      get { return _cur_rank; }
      set { _cur_rank = value; }
    }
    /// <summary>
    /// Unpacked repeated longs: three rids produce three tag-6 entries, each a signed varint.
    /// </summary>
    [ProtoMember(6, Name=@"curday_sendlist", DataFormat = DataFormat.TwosComplement)]
    public List<long> curday_sendlist
    {
      get { return _curday_sendlist; }
    }
    [ProtoMember(7, IsRequired = true, Name=@"flowerid99_times", DataFormat = DataFormat.TwosComplement)]
    public int flowerid99_times
    {
      get { return _flowerid99_times; }
      set { _flowerid99_times = value; }
    }
    /// <summary>
    /// Required bool at tag 8, written whether true or false.
    /// </summary>
    [ProtoMember(8, IsRequired = true, Name=@"receive_new99", DataFormat = DataFormat.Default)]
    public bool receive_new99
    {
      get { return _receive_new99; }
      set { _receive_new99 = value; }
    }
    /// <summary>
    /// Unknown tags beyond 8 are retained here for re-serialization.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
