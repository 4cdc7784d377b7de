/*
 * Wire message of three optional ints, id, num and weapon, at tags 1 to 3. Each is a plain varint
 * and is left out when zero, and the receiver reads a missing field back as zero.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBagGiftUseReq")]
    public class CSBagGiftUseReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// weapon follows the same rules: a caller that leaves it unset sends nothing for tag 3,
        /// which is identical to sending 0.
        /// </summary>
        private int _weapon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weapon
        {
            get { return _weapon; }
            set { _weapon = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
