/*
 * Protobuf-net message listing TWorldRoom entries, an int count and an optional nested
 * SCTWorldRoomJoin under tags 1 to 3; unknown tags go to the extension store.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldRoomList")]
    public class SCTWorldRoomList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only list that is appended to on read; an empty list means no rooms arrived.
        /// </summary>
        private readonly List<TWorldRoom> _rooms = new List<TWorldRoom>();
        [global::ProtoBuf.ProtoMember(1, Name=@"rooms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TWorldRoom> rooms
        {
            get { return _rooms; }
        }
        private int _times;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }
        private SCTWorldRoomJoin _myroom;
        /// <summary>
        /// A whole SCTWorldRoomJoin nested as a length-prefixed sub-message; it is null when tag 3
        /// is absent, so check it before reading its fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myroom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SCTWorldRoomJoin myroom
        {
            get { return _myroom; }
            set { _myroom = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
