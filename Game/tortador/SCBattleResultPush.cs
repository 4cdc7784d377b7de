/*
 * Protobuf message with a 64-bit mvp (field 1), an int winner (field 2) and a repeated
 * BattleResultInfo list members (field 3); the list is filled through its getter and the scalars
 * through their setters.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleResultPush")]
    public class SCBattleResultPush : global::ProtoBuf.IExtensible
    {
        private long _mvp;
        /// <summary>
        /// mvp and winner keep 0 when their fields are missing from the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mvp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long mvp
        {
            get { return _mvp; }
            set { _mvp = value; }
        }
        private int _winner;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"winner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int winner
        {
            get { return _winner; }
            set { _winner = value; }
        }
        /// <summary>
        /// Never null and has no setter; decoded entries are added in wire order, and an empty list
        /// writes no field 3.
        /// </summary>
        private readonly List<BattleResultInfo> _members = new List<BattleResultInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BattleResultInfo> members
        {
            get { return _members; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
