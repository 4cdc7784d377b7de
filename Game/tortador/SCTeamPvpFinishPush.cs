/*
 * Carries one CSItem as field 1. The field is null on receipt when the sender left it unset.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamPvpFinishPush")]
    public class SCTeamPvpFinishPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A nested message, written length-prefixed after tag byte 0x0A. A null value is not
        /// written at all.
        /// </summary>
        private CSItem _item;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSItem item
        {
            get { return _item; }
            set { _item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
