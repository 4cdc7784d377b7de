/*
 * Message with int id and case_id on tags 1 and 2 and a repeated locked_attr string list on tag 3.
 * CSEquipAutoWashReq puts its own locked_attr on tag 4, so the two classes do not match field for
 * field on the wire.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipWashReq")]
    public class CSEquipWashReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _case_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int case_id
        {
            get { return _case_id; }
            set { _case_id = value; }
        }
        /// <summary>
        /// The list is get-only: entries are added by callers or appended on read, and each string
        /// is sent with its own tag.
        /// </summary>
        private readonly List<string> _locked_attr = new List<string>();
        [global::ProtoBuf.ProtoMember(3, Name=@"locked_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> locked_attr
        {
            get { return _locked_attr; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
