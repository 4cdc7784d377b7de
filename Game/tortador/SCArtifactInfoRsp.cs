/*
 * Carries a protobuf message with a repeated int list id_list (tag 1) and three ints, id, lev and
 * cur_exp (tags 2 to 4). Nothing checks that id appears in id_list; each member is read and
 * written on its own.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArtifactInfoRsp")]
    public class SCArtifactInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Without IsPacked, each element is written with its own tag 1 key followed by its varint.
        /// Three ids of 5, 6 and 7 therefore take six bytes, one key byte and one value byte each.
        /// </summary>
        private readonly List<int> _id_list = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> id_list
        {
            get { return _id_list; }
        }
        private int _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _lev;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lev
        {
            get { return _lev; }
            set { _lev = value; }
        }
        private int _cur_exp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cur_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_exp
        {
            get { return _cur_exp; }
            set { _cur_exp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
