/*
 * Bundles three optional integers, one optional nested FishTarget message and three repeated
 * fields into one protobuf-net message. The scalars and the nested reference have setters, while
 * the lists are get-only.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFishDataRsp")]
    public class SCFishDataRsp : global::ProtoBuf.IExtensible
    {
        private int _curr_rod;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curr_rod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curr_rod
        {
            get { return _curr_rod; }
            set { _curr_rod = value; }
        }
        private FishTarget _target;
        /// <summary>
        /// This is a reference field: when tag 2 is missing it stays null rather than becoming an
        /// empty FishTarget, so readers must null-check it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FishTarget target
        {
            get { return _target; }
            set { _target = value; }
        }
        private int _surplus_times;
        /// <summary>
        /// Zero here cannot be told apart from an omitted value on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"surplus_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int surplus_times
        {
            get { return _surplus_times; }
            set { _surplus_times = value; }
        }
        /// <summary>
        /// rewardItems and items both hold CSItem messages but use separate tags, 4 and 5, so
        /// entries never move between them during deserialization.
        /// </summary>
        private readonly List<CSItem> _rewardItems = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(4, Name=@"rewardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> rewardItems
        {
            get { return _rewardItems; }
        }
        private readonly List<CSItem> _items = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> items
        {
            get { return _items; }
        }
        private readonly List<int> _rodIDs = new List<int>();
        /// <summary>
        /// These are unpacked repeated ints: each id is its own tag-6 varint, and order and
        /// duplicates are preserved as sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"rodIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> rodIDs
        {
            get { return _rodIDs; }
        }
        private int _used_times;
        /// <summary>
        /// The tag number, not the declaration position, identifies this field on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"used_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int used_times
        {
            get { return _used_times; }
            set { _used_times = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
