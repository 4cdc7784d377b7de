/*
 * Collects eight scalar ints, four int lists, an md5 string, a list of NPCInfo sub-messages and a
 * trailing status int into one protobuf message under fields 1 to 15. Scalars read back as 0 when
 * absent, the lists are never null, and md5 is omitted when null.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldFinishReq")]
    public class CSPworldFinishReq : global::ProtoBuf.IExtensible
    {
        private int _mapID;
        /// <summary>
        /// Every scalar int here uses TwosComplement, so a non-negative value costs one to five
        /// bytes (300 takes two) and a negative one costs ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mapID
        {
            get { return _mapID; }
            set { _mapID = value; }
        }
        private int _hp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private int _hit;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit; }
            set { _hit = value; }
        }
        private int _conStrike;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"conStrike", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int conStrike
        {
            get { return _conStrike; }
            set { _conStrike = value; }
        }
        private int _cardNum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cardNum
        {
            get { return _cardNum; }
            set { _cardNum = value; }
        }
        private int _boss;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"boss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int boss
        {
            get { return _boss; }
            set { _boss = value; }
        }
        private int _unique;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"unique", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unique
        {
            get { return _unique; }
            set { _unique = value; }
        }
        private int _used_time;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"used_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int used_time
        {
            get { return _used_time; }
            set { _used_time = value; }
        }
        private readonly List<int> _trapIDs = new List<int>();
        /// <summary>
        /// The int lists are not marked packed, so each element is written as its own tag plus
        /// varint: a trapIDs list of 1, 2, 3 costs six bytes, a one-byte tag and a one-byte value
        /// for each.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"trapIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> trapIDs
        {
            get { return _trapIDs; }
        }
        private readonly List<int> _weaponsets = new List<int>();
        [global::ProtoBuf.ProtoMember(10, Name=@"weaponsets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> weaponsets
        {
            get { return _weaponsets; }
        }
        /// <summary>
        /// Field numbers 1 to 15 fit in a one-byte tag, so every field of this message, including
        /// triggeredTrapIDs at 11 and status at 15, has a single-byte tag.
        /// </summary>
        private readonly List<int> _triggeredTrapIDs = new List<int>();
        [global::ProtoBuf.ProtoMember(11, Name=@"triggeredTrapIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> triggeredTrapIDs
        {
            get { return _triggeredTrapIDs; }
        }
        private string _md5;
        /// <summary>
        /// md5 is a plain string written as length-prefixed UTF-8; this type neither computes nor
        /// checks it, so whatever the caller assigns is sent as given.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"md5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string md5
        {
            get { return _md5; }
            set { _md5 = value; }
        }
        private readonly List<NPCInfo> _NPCs = new List<NPCInfo>();
        /// <summary>
        /// Each NPCInfo is written as its own length-prefixed sub-message; like the int lists this
        /// one is readonly, so callers fill it with Add and merging into an existing instance
        /// appends.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, Name=@"NPCs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NPCInfo> NPCs
        {
            get { return _NPCs; }
        }
        private readonly List<int> _killMonsterIDs = new List<int>();
        /// <summary>
        /// Duplicates and order are kept, since the list is written element by element with no
        /// de-duplication.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, Name=@"killMonsterIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> killMonsterIDs
        {
            get { return _killMonsterIDs; }
        }
        private int _status;
        /// <summary>
        /// status has the highest number, and protobuf-net writes fields in ascending order, so it
        /// comes last on the wire, after all the lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
