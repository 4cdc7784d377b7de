/*
 * A protobuf-net contract with one integer, is_last_week, plus pass-through storage for fields it
 * does not declare.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarDuelUI")]
    public class CSGWarDuelUI : global::ProtoBuf.IExtensible
    {
        private int _is_last_week;
        /// <summary>
        /// The field is typed int, not bool, so any integer is carried. On field 1, the value 1
        /// encodes as 08 01, and 0 is omitted on write.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_last_week", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_last_week
        {
            get { return _is_last_week; }
            set { _is_last_week = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
