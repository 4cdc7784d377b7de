/*
 * Wire message with an int and two flags at tags 1 to 3. All three are varint-encoded and
 * optional, so zero and false values are left off the wire and read back as defaults.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAvatarStrengthReq")]
    public class CSAvatarStrengthReq : global::ProtoBuf.IExtensible
    {
        private int _avatar_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int avatar_type
        {
            get { return _avatar_type; }
            set { _avatar_type = value; }
        }
        private bool _use_diamond;
        /// <summary>
        /// The bool is written as varint 1 when true. False matches the default and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"use_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool use_diamond
        {
            get { return _use_diamond; }
            set { _use_diamond = value; }
        }
        private bool _one_key;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"one_key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool one_key
        {
            get { return _one_key; }
            set { _one_key = value; }
        }
        /// <summary>
        /// Unknown tags met while decoding are kept here, so a message that is passed on keeps
        /// fields this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
