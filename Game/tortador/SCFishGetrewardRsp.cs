/*
 * A one-field protobuf-net message: an optional integer under tag 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFishGetrewardRsp")]
    public class SCFishGetrewardRsp : global::ProtoBuf.IExtensible
    {
        private int _rewardID;
        /// <summary>
        /// Unset and zero are the same on the wire, so a reader gets 0 in both cases; the setter
        /// stores any int without checks.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rewardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rewardID
        {
            get { return _rewardID; }
            set { _rewardID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
