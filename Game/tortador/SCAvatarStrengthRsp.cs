/*
 * Carries a protobuf message with five int fields (tags 1 to 5) and one nested wing_Explst under
 * tag 6. No rule here ties the wing_* fields to avatar_type or avatar_pos_lev, so a reader gets
 * whatever the sender filled and 0 for the rest.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAvatarStrengthRsp")]
    public class SCAvatarStrengthRsp : global::ProtoBuf.IExtensible
    {
        private int _avatar_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int avatar_type
        {
            get { return _avatar_type; }
            set { _avatar_type = value; }
        }
        private int _avatar_pos_lev;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avatar_pos_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int avatar_pos_lev
        {
            get { return _avatar_pos_lev; }
            set { _avatar_pos_lev = value; }
        }
        /// <summary>
        /// wing_adv and wing_lev also appear in SCActivityViewEnterNotify, at tags 20 and 19 there.
        /// Tags belong to each message, so matching names do not mean matching wire positions.
        /// </summary>
        private int _wing_adv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wing_adv
        {
            get { return _wing_adv; }
            set { _wing_adv = value; }
        }
        private int _wing_exp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wing_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wing_exp
        {
            get { return _wing_exp; }
            set { _wing_exp = value; }
        }
        private int _wing_lev;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wing_lev
        {
            get { return _wing_lev; }
            set { _wing_lev = value; }
        }
        /// <summary>
        /// explst is null until tag 6 is read or a caller sets it, and a null value is left out on
        /// write, so check it before reading its contents.
        /// </summary>
        private wing_Explst _explst;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"explst", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public wing_Explst explst
        {
            get { return _explst; }
            set { _explst = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
