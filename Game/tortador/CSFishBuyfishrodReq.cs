/*
 * One-field message sending an int rodID on tag 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSFishBuyfishrodReq")]
    public class CSFishBuyfishrodReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sent as a varint. A 0 and an absent field both read back as 0, so a rodID of 0 looks
        /// unset to the receiver.
        /// </summary>
        private int _rodID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rodID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rodID
        {
            get { return _rodID; }
            set { _rodID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
