/*
 * Pairs a RankInfo list under tag 1 with a my_rank integer under tag 2 in a protobuf-net contract.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRankShowInfoRsp")]
    public class SCRankShowInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly list filled in place, so infos keeps the order the entries arrived in and is
        /// never null.
        /// </summary>
        private readonly List<RankInfo> _infos = new List<RankInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RankInfo> infos
        {
            get { return _infos; }
        }
        private int _my_rank;
        /// <summary>
        /// Key byte 0x10; the field reads 0 when absent, so 0 can mean either a sent rank of 0 or
        /// no value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int my_rank
        {
            get { return _my_rank; }
            set { _my_rank = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
