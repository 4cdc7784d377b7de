/*
 * Describes a shop state: a CSItem list under tag 1, a separate bool list under tag 2, and
 * refresh_times and disappear_time as ints. Nothing in the class ties bought to items by length or
 * index, so any pairing by position is up to the code that fills and reads them.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopInfo")]
    public class ShopInfo : global::ProtoBuf.IExtensible
    {
        private readonly List<CSItem> _items = new List<CSItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> items
        {
            get { return _items; }
        }
        private readonly List<bool> _bought = new List<bool>();
        /// <summary>
        /// bought is not marked packed, so each bool goes out as its own key byte (2 &lt;&lt; 3) |
        /// 0 = 16 plus a one-byte 0 or 1; three entries cost six bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"bought", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<bool> bought
        {
            get { return _bought; }
        }
        private int _refresh_times;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refresh_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refresh_times
        {
            get { return _refresh_times; }
            set { _refresh_times = value; }
        }
        private int _disappear_time;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"disappear_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int disappear_time
        {
            get { return _disappear_time; }
            set { _disappear_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
