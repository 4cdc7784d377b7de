/*
 * Protobuf-net push message holding one getter-only int list under tag 1, which is appended to
 * when read.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldStartPush")]
    public class SCTWorldStartPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each value is a separate tag-1 varint; an empty list writes nothing, so it matches a
        /// missing field.
        /// </summary>
        private readonly List<int> _monsterLibID = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"monsterLibID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> monsterLibID
        {
            get { return _monsterLibID; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
