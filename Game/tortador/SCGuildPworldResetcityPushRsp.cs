/*
 * Carries only a cityID int under tag 1. When cityID is 0 nothing is written, and a missing field
 * reads back as 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldResetcityPushRsp")]
    public class SCGuildPworldResetcityPushRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Read and written as a varint through the public setter and getter.
        /// </summary>
        private int _cityID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cityID
        {
            get { return _cityID; }
            set { _cityID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
