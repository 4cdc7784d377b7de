/*
 * Pairs one id with a list of FuwenAscOrderItem entries, using fields 1 and 2.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSfuwenAscOrderUnEquReq")]
    public class CSfuwenAscOrderUnEquReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Items are written as length-delimited embedded messages under tag 0x12, one per element
        /// in list order. The list starts empty and is filled through Add; it is never replaced.
        /// </summary>
        private readonly List<FuwenAscOrderItem> _fuwens = new List<FuwenAscOrderItem>();
        [global::ProtoBuf.ProtoMember(2, Name=@"fuwens", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FuwenAscOrderItem> fuwens
        {
            get { return _fuwens; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
