/*
 * Protobuf message with a single repeated field 1 of UnitDetailInfo entries, read and filled
 * through the getter-only units list.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleEnterPush")]
    public class SCBattleEnterPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null; a message with no entries leaves it empty.
        /// </summary>
        private readonly List<UnitDetailInfo> _units = new List<UnitDetailInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<UnitDetailInfo> units
        {
            get { return _units; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
