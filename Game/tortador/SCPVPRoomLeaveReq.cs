/*
 * Defines a protobuf message naming an int room_id and a long rid, both required and so both
 * written even when they are zero.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCPVPRoomLeaveReq")]
  public class SCPVPRoomLeaveReq : ProtoBuf.IExtensible
  {
    
    private int _room_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    /// <summary>
    /// rid uses tag 2 here, not the tag 1 or 100 it has in the other messages, so its bytes are not
    /// interchangeable with theirs.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
