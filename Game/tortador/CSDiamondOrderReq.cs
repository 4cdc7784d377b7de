/*
 * Order request message with five int fields on tags 1 to 5 and a user_id string on tag 6. The tag
 * order differs from CSDiamondBuyByPidReq, where diamond_bagid is tag 1 and p_id is tag 2, so the
 * two classes cannot be swapped on the wire.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDiamondOrderReq")]
    public class CSDiamondOrderReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sent as a varint. An unset field and an explicit 0 both read back as 0, so the receiver
        /// cannot treat 0 as a distinct value.
        /// </summary>
        private int _p_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"p_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int p_id
        {
            get { return _p_id; }
            set { _p_id = value; }
        }
        private int _diamond_bagid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamond_bagid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamond_bagid
        {
            get { return _diamond_bagid; }
            set { _diamond_bagid = value; }
        }
        private int _ver;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ver
        {
            get { return _ver; }
            set { _ver = value; }
        }
        private int _sq_pid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sq_pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sq_pid
        {
            get { return _sq_pid; }
            set { _sq_pid = value; }
        }
        private int _meizu_uid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"meizu_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int meizu_uid
        {
            get { return _meizu_uid; }
            set { _meizu_uid = value; }
        }
        /// <summary>
        /// Sent as UTF-8 length-delimited bytes. A null is left out, and an absent field reads back
        /// as null rather than an empty string.
        /// </summary>
        private string _user_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// Keeps fields this class does not declare, so they pass through a read followed by a
        /// write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
