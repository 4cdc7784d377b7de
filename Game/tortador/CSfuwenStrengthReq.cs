/*
 * Gathers four scalar ints and two lists of embedded messages into one protobuf-net request. pos,
 * index, fuwen_id and case_id are varint fields 1 to 4, and items (BagItem) and fuwens (FuwenItem)
 * are repeated fields 5 and 6. Both lists are created with the object and never replaced, so they
 * are never null, and an empty list writes no bytes.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSfuwenStrengthReq")]
    public class CSfuwenStrengthReq : global::ProtoBuf.IExtensible
    {
        private int _pos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private int _fuwen_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fuwen_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fuwen_id
        {
            get { return _fuwen_id; }
            set { _fuwen_id = value; }
        }
        private int _case_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int case_id
        {
            get { return _case_id; }
            set { _case_id = value; }
        }
        /// <summary>
        /// Each BagItem is written under tag 0x2A, followed by its encoded length, in list order.
        /// </summary>
        private readonly List<BagItem> _items = new List<BagItem>();
        [global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BagItem> items
        {
            get { return _items; }
        }
        /// <summary>
        /// Each FuwenItem is written under tag 0x32. On read, elements of the two lists may
        /// interleave on the wire and still land in their own list, because they are sorted by
        /// field number.
        /// </summary>
        private readonly List<FuwenItem> _fuwens = new List<FuwenItem>();
        [global::ProtoBuf.ProtoMember(6, Name=@"fuwens", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FuwenItem> fuwens
        {
            get { return _fuwens; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
