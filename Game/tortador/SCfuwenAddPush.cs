/*
 * Carries a repeated BagItem list in field 1 and a repeated FuwenItem list in field 2. Both are
 * filled by appending into readonly lists.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCfuwenAddPush")]
    public class SCfuwenAddPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null. Entries keep the sender's order, and merging into an existing instance adds
        /// to it.
        /// </summary>
        private readonly List<BagItem> _items = new List<BagItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BagItem> items
        {
            get { return _items; }
        }
        /// <summary>
        /// Separate field 2. This type sets no link between FuwenItem entries and the items list.
        /// </summary>
        private readonly List<FuwenItem> _fuwens = new List<FuwenItem>();
        [global::ProtoBuf.ProtoMember(2, Name=@"fuwens", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FuwenItem> fuwens
        {
            get { return _fuwens; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
