/*
 * Sends a list of equipUpInfo messages as repeated field 1, each written as a length-prefixed
 * embedded message.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSfuwenEquipUpReq")]
    public class CSfuwenEquipUpReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The property has no setter, so callers add entries to the list. Deserialization appends
        /// to it, and an empty list writes nothing.
        /// </summary>
        private readonly List<equipUpInfo> _equipUp = new List<equipUpInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"equipUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<equipUpInfo> equipUp
        {
            get { return _equipUp; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
