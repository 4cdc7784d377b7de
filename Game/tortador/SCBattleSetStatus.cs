/*
 * Protobuf message pairing a 64-bit rid (field 1), which reads as 0 when missing, with a repeated
 * list of BattleStatus sub-messages (field 2).
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleSetStatus")]
    public class SCBattleSetStatus : global::ProtoBuf.IExtensible
    {
        private long _rid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        /// <summary>
        /// Get-only and created up front, so callers add to it rather than assign it; deserializing
        /// appends each status entry in the order received.
        /// </summary>
        private readonly List<BattleStatus> _status = new List<BattleStatus>();
        [global::ProtoBuf.ProtoMember(2, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BattleStatus> status
        {
            get { return _status; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
