/*
 * Protobuf-net response carrying two integers, a flag and a repeated CSItem list under tags 1 to
 * 4. The flag and the list sit at tags 2 and 3 with the same types as in SCSnatchFinishRsp.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSnatchSweepRsp")]
    public class SCSnatchSweepRsp : global::ProtoBuf.IExtensible
    {
        private int _gold;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private bool _isGot;
        /// <summary>
        /// Bool sent as a varint, 0 or 1; an absent field means false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isGot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool isGot
        {
            get { return _isGot; }
            set { _isGot = value; }
        }
        /// <summary>
        /// Getter-only list filled in place; each CSItem is a separate tag-3 sub-message.
        /// </summary>
        private readonly List<CSItem> _items = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> items
        {
            get { return _items; }
        }
        private int _status;
        /// <summary>
        /// Plain int with no enum type, so any value, including a negative one, decodes unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
