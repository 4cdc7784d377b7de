/*
 * Requests one integer level, written as varint field 1. Values up to 127 take one byte after the
 * tag, so level 150 needs two bytes (96 01).
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSWingSetCurrLevReq")]
    public class CSWingSetCurrLevReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero by default and also when the field is missing.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
