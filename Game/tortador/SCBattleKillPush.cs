/*
 * Protobuf message listing ChanllengeObjectScore entries (field 1), two 64-bit values be_kill and
 * killer (fields 2 and 3), an int add_credit (field 4) and a repeated long assister (field 5).
 * Lists are filled through their getters, and the scalars default to 0 when absent.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleKillPush")]
    public class SCBattleKillPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Get-only list; protobuf-net adds decoded entries to it, so merging into an existing
        /// instance appends rather than replaces.
        /// </summary>
        private readonly List<ChanllengeObjectScore> _new_scores = new List<ChanllengeObjectScore>();
        [global::ProtoBuf.ProtoMember(1, Name=@"new_scores", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ChanllengeObjectScore> new_scores
        {
            get { return _new_scores; }
        }
        private long _be_kill;
        /// <summary>
        /// Encoded as a plain signed varint, so 5 takes one byte while -1 takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"be_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long be_kill
        {
            get { return _be_kill; }
            set { _be_kill = value; }
        }
        private long _killer;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"killer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long killer
        {
            get { return _killer; }
            set { _killer = value; }
        }
        private int _add_credit;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"add_credit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_credit
        {
            get { return _add_credit; }
            set { _add_credit = value; }
        }
        private readonly List<long> _assister = new List<long>();
        /// <summary>
        /// Not packed: each element goes out as its own tagged varint, so three assisters produce
        /// three separate field-5 entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"assister", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> assister
        {
            get { return _assister; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
