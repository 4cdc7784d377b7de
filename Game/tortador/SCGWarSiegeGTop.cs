/*
 * Protobuf message pairing a my_rank value, a 64-bit our_harm and a boss_level with a repeated
 * list of GWarSiegeGRankItem in field 4. The scalar fields use plain varint encoding, so a
 * negative value costs ten bytes as a sign-extended varint.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeGTop")]
    public class SCGWarSiegeGTop : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// With IsRequired false, a zero my_rank is not written. A zero and an absent field both
        /// read back as 0.
        /// </summary>
        private int _my_rank;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int my_rank
        {
            get { return _my_rank; }
            set { _my_rank = value; }
        }
        /// <summary>
        /// A long, unlike the int fields, so totals above 2147483647 survive the round trip.
        /// </summary>
        private long _our_harm;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"our_harm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long our_harm
        {
            get { return _our_harm; }
            set { _our_harm = value; }
        }
        private int _boss_level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"boss_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int boss_level
        {
            get { return _boss_level; }
            set { _boss_level = value; }
        }
        /// <summary>
        /// Never null. Reading appends to it, so merging into a reused instance adds to the entries
        /// already there.
        /// </summary>
        private readonly List<GWarSiegeGRankItem> _items = new List<GWarSiegeGRankItem>();
        [global::ProtoBuf.ProtoMember(4, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GWarSiegeGRankItem> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
