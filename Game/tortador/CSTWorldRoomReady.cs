/*
 * Carries one optional int, is_ready, as field 1 of a protobuf-net message named
 * CSTWorldRoomReady.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTWorldRoomReady")]
    public class CSTWorldRoomReady : global::ProtoBuf.IExtensible
    {
        private int _is_ready;
        /// <summary>
        /// is_ready is an int, not a bool, so any int fits; is_ready 1 encodes as 08 01, and 0 may
        /// be dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_ready", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_ready
        {
            get { return _is_ready; }
            set { _is_ready = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
