/*
 * Combines mapID, a long friendRid and guidemysticfriend as protobuf fields 1 to 3, all written as
 * varints and each 0 when absent.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldStartReq")]
    public class CSPworldStartReq : global::ProtoBuf.IExtensible
    {
        private int _mapID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mapID
        {
            get { return _mapID; }
            set { _mapID = value; }
        }
        private long _friendRid;
        /// <summary>
        /// friendRid is a long, so it holds 64-bit values; 5000000000, past the 32-bit range, needs
        /// 33 bits and so takes five varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"friendRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long friendRid
        {
            get { return _friendRid; }
            set { _friendRid = value; }
        }
        private int _guidemysticfriend;
        /// <summary>
        /// guidemysticfriend is an int, not a bool, so any value is sent as given and 0 matches an
        /// absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guidemysticfriend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guidemysticfriend
        {
            get { return _guidemysticfriend; }
            set { _guidemysticfriend = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
