/*
 * Carries an optional integer and a repeated WashAttr list in a protobuf-net contract, with the
 * integer first by tag number.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipSaveWashRsp")]
    public class SCEquipSaveWashRsp : global::ProtoBuf.IExtensible
    {
        private int _grade;
        /// <summary>
        /// Defaults to 0 when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        /// <summary>
        /// There is no setter, so a caller builds an outgoing message by adding to this list;
        /// assigning a new list is not possible.
        /// </summary>
        private readonly List<WashAttr> _wash_attr = new List<WashAttr>();
        [global::ProtoBuf.ProtoMember(2, Name=@"wash_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WashAttr> wash_attr
        {
            get { return _wash_attr; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
