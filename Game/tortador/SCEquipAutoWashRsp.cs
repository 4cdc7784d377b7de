/*
 * Combines a bool, a repeated WashAttr list and two optional integers into one protobuf-net
 * message. Tags 1 to 4 fix the wire layout, so renaming a property is harmless but changing a tag
 * number breaks the other side.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipAutoWashRsp")]
    public class SCEquipAutoWashRsp : global::ProtoBuf.IExtensible
    {
        private bool _saved;
        /// <summary>
        /// A bool with TwosComplement is sent as a varint 0 or 1; false is the default and is not
        /// written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"saved", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool saved
        {
            get { return _saved; }
            set { _saved = value; }
        }
        /// <summary>
        /// Read-only, so callers add or clear items rather than replace the list.
        /// </summary>
        private readonly List<WashAttr> _wash_attr = new List<WashAttr>();
        [global::ProtoBuf.ProtoMember(2, Name=@"wash_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WashAttr> wash_attr
        {
            get { return _wash_attr; }
        }
        private int _case_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int case_id
        {
            get { return _case_id; }
            set { _case_id = value; }
        }
        private int _grade;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IExtensible reference.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
