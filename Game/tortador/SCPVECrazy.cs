/*
 * Carries one int mid under tag 1. When mid is 0 it is not written, so an empty payload reads back
 * as 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPVECrazy")]
    public class SCPVECrazy : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A varint int, with read and write going straight to the backing field.
        /// </summary>
        private int _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
