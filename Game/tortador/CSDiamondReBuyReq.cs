/*
 * Message carrying a repeated list of int bag ids on tag 1, plus p_id and an optional yyb_pay
 * sub-message, for protobuf-net.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDiamondReBuyReq")]
    public class CSDiamondReBuyReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is get-only and created with the object, so callers add to it instead of
        /// assigning it. protobuf-net appends the ids it reads to this same list, so reading into
        /// an object that already holds items adds to them. Without IsPacked, each id is written
        /// with its own tag, and an empty list writes nothing.
        /// </summary>
        private readonly List<int> _diamond_bags = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"diamond_bags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> diamond_bags
        {
            get { return _diamond_bags; }
        }
        private int _p_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"p_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int p_id
        {
            get { return _p_id; }
            set { _p_id = value; }
        }
        private yyb_payInfo _yyb_pay;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"yyb_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public yyb_payInfo yyb_pay
        {
            get { return _yyb_pay; }
            set { _yyb_pay = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
