/*
 * Wraps one getPackInfo message as field 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSpackOpenReq")]
    public class CSpackOpenReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null until set or received. The nested message is written length-prefixed under tag
        /// 0x0A, and this stays null when the field is absent from incoming bytes.
        /// </summary>
        private getPackInfo _pack;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public getPackInfo pack
        {
            get { return _pack; }
            set { _pack = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
