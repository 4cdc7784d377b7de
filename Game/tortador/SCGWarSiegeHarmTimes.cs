/*
 * Protobuf message with two varint ints, add_harm_times and reason, and a string gname in fields 1
 * to 3.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeHarmTimes")]
    public class SCGWarSiegeHarmTimes : global::ProtoBuf.IExtensible
    {
        private int _add_harm_times;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"add_harm_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_harm_times
        {
            get { return _add_harm_times; }
            set { _add_harm_times = value; }
        }
        /// <summary>
        /// Sent as a raw int, and this class gives its values no meaning, so callers must look them
        /// up in their own table.
        /// </summary>
        private int _reason;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        /// <summary>
        /// A null gname is skipped when writing and stays null after reading, so readers must check
        /// for null before using it.
        /// </summary>
        private string _gname;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string gname
        {
            get { return _gname; }
            set { _gname = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not declare, so they are written back out
        /// instead of dropped.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
