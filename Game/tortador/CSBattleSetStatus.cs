/*
 * Wire message holding a repeated list of BattleStatus entries at tag 1, each serialized as a
 * nested, length-delimited message.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBattleSetStatus")]
    public class CSBattleSetStatus : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly with no setter and is never null. An empty list sends nothing, and
        /// decoding appends entries.
        /// </summary>
        private readonly List<BattleStatus> _status = new List<BattleStatus>();
        [global::ProtoBuf.ProtoMember(1, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BattleStatus> status
        {
            get { return _status; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
