/*
 * Sends one optional int, time, as field 1 of a protobuf-net message named CSSnatchDelRecordReq.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSnatchDelRecordReq")]
    public class CSSnatchDelRecordReq : global::ProtoBuf.IExtensible
    {
        private int _time;
        /// <summary>
        /// time is a signed 32-bit varint: 0 may be omitted, and a negative time costs ten bytes on
        /// the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
