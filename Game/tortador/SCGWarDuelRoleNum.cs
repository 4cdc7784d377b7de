/*
 * Carries two optional integer fields, tags 1 and 2, in a protobuf-net message.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarDuelRoleNum")]
    public class SCGWarDuelRoleNum : global::ProtoBuf.IExtensible
    {
        private int _red;
        /// <summary>
        /// The two counts are independent fields; nothing here keeps them consistent with each
        /// other or non-negative.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"red", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int red
        {
            get { return _red; }
            set { _red = value; }
        }
        private int _black;
        /// <summary>
        /// Left out of the encoding when 0, so a reader sees 0 for both an explicit zero and a
        /// missing field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"black", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int black
        {
            get { return _black; }
            set { _black = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
