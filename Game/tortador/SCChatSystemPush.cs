/*
 * Protobuf message with ints msg_type (field 1) and mid (field 2), a repeated string list params
 * (field 3), an int ex (field 4) and an optional GMMessage sub-message (field 5).
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChatSystemPush")]
    public class SCChatSystemPush : global::ProtoBuf.IExtensible
    {
        private int _msg_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int msg_type
        {
            get { return _msg_type; }
            set { _msg_type = value; }
        }
        private int _mid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private readonly List<string> _params = new List<string>();
        /// <summary>
        /// Each string is its own field-3 entry, kept in order, and the list is get-only and never
        /// null; the @ prefix lets the C# keyword params serve as the property name, matching the
        /// wire name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> @params
        {
            get { return _params; }
        }
        private int _ex;
        /// <summary>
        /// ex defaults to 0 when missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ex
        {
            get { return _ex; }
            set { _ex = value; }
        }
        private GMMessage _gm_message;
        /// <summary>
        /// Null when field 5 is absent, so code reading gm_message must check for null before using
        /// it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gm_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GMMessage gm_message
        {
            get { return _gm_message; }
            set { _gm_message = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
