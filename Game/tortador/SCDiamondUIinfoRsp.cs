/*
 * Describes a protobuf-net message with a repeated integer field and two optional integer fields;
 * the ProtoBuf serializer reads and writes them through the attributes, and no method here does
 * so.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDiamondUIinfoRsp")]
    public class SCDiamondUIinfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list has no setter, so deserialization appends into this one instance. It is never
        /// null and starts empty, and because IsPacked is not set, each element is written under
        /// its own tag 1.
        /// </summary>
        private readonly List<int> _f_indexs = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"f_indexs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> f_indexs
        {
            get { return _f_indexs; }
        }
        private int _yueka_month;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"yueka_month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int yueka_month
        {
            get { return _yueka_month; }
            set { _yueka_month = value; }
        }
        private int _xiao_yueka_month;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"xiao_yueka_month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int xiao_yueka_month
        {
            get { return _xiao_yueka_month; }
            set { _xiao_yueka_month = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
