/*
 * Wire message with an int, tid, at tag 1 and a repeated int list, cids, at tag 2.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCardChangeTeamMember")]
    public class CSCardChangeTeamMember : global::ProtoBuf.IExtensible
    {
        private int _tid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        /// <summary>
        /// Unpacked repeated field: each cid is written as its own tagged varint, so order is kept.
        /// For cids {3, 5}, the body holds two tag-2 entries.
        /// </summary>
        private readonly List<int> _cids = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"cids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> cids
        {
            get { return _cids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
