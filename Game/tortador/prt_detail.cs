/*
 * Declares protobuf-net message contracts for rank checks, weapon sets, artifacts, wings, avatars,
 * opponents and battle records. DetailInfo is the large aggregate: it nests CheckRank, WingInfo,
 * Avatar, ArtifactInfo and OpponentBattle from here, plus contract types declared elsewhere. Data
 * flows from a top-level message such as DetailInfo or SCRankInfoRsp down through nested members,
 * each encoded under its ProtoMember field number. Instances share no state. A serializer fills
 * them through their setters and by adding to their getter-only lists, and each class keeps an
 * extension store for fields it does not declare.
 */
namespace tortador
{

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCRankInfoRsp")]
	public partial class SCRankInfoRsp : ProtoBuf.IExtensible
	{
		public SCRankInfoRsp() {}
		
		/// <summary>
		/// Optional member defaulting to null. A null reference is left off the wire, so after
		/// reading, ranks is null whenever the sender omitted it and must be checked before
		/// reaching its r_check list.
		/// </summary>
		private CheckRank _ranks = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CheckRank ranks
		{
			get { return _ranks; }
			set { _ranks = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// With createIfMissing true, protobuf-net lazily creates the store in extensionObject for
		/// unrecognised fields read from the wire. Those fields are written back on the next
		/// serialization, so a read-then-write round trip keeps them; the same hook recurs in every
		/// class below.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"WeaponSet")]
	public partial class WeaponSet : ProtoBuf.IExtensible
	{
		public WeaponSet() {}
		
		private int _set;
		/// <summary>
		/// Required members are always written, even when zero. TwosComplement is plain varint, so
		/// set = 5 costs one key byte plus one value byte, while a negative value such as -1 takes
		/// ten value bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"set", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int set
		{
			get { return _set; }
			set { _set = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"ArtifactInfo")]
	public partial class ArtifactInfo : ProtoBuf.IExtensible
	{
		public ArtifactInfo() {}
		
		/// <summary>
		/// Field numbers 1 and 2, not the property names, identify these values in the binary
		/// encoding. Renumbering breaks compatibility with peers using the same schema; renaming a
		/// property does not.
		/// </summary>
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _lev;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lev
		{
			get { return _lev; }
			set { _lev = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"check_rank")]
	public partial class check_rank : ProtoBuf.IExtensible
	{
		public check_rank() {}
		
		/// <summary>
		/// All three ints are required, so every check_rank encodes three fields. For example,
		/// r_type 2, r_max 10, r_cur 3 become three key/varint pairs of two bytes each, six bytes
		/// in total.
		/// </summary>
		private int _r_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"r_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int r_type
		{
			get { return _r_type; }
			set { _r_type = value; }
		}
		private int _r_max;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"r_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int r_max
		{
			get { return _r_max; }
			set { _r_max = value; }
		}
		private int _r_cur;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"r_cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int r_cur
		{
			get { return _r_cur; }
			set { _r_cur = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CheckRank")]
	public partial class CheckRank : ProtoBuf.IExtensible
	{
		public CheckRank() {}
		
		/// <summary>
		/// Created with the object and exposed without a setter. Deserialization appends each
		/// repeated r_check entry in wire order, so reading into an existing instance adds to
		/// entries already there rather than replacing them. An empty list writes nothing.
		/// </summary>
		private readonly System.Collections.Generic.List<check_rank> _r_check = new System.Collections.Generic.List<check_rank>();
		[global::ProtoBuf.ProtoMember(1, Name=@"r_check", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<check_rank> r_check
		{
			get { return _r_check; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"WingInfo")]
	public partial class WingInfo : ProtoBuf.IExtensible
	{
		public WingInfo() {}
		
		private int _lev;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lev
		{
			get { return _lev; }
			set { _lev = value; }
		}
		private int _adv;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int adv
		{
			get { return _adv; }
			set { _adv = value; }
		}
		/// <summary>
		/// Optional bool defaulting to false. False is not written, so on reading, an absent hide
		/// and an explicit false give the same result.
		/// </summary>
		private bool _hide = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool hide
		{
			get { return _hide; }
			set { _hide = value; }
		}
		/// <summary>
		/// Required field 4 comes after optional field 3. protobuf-net writes in field-number
		/// order, so moving members around in the class does not change the bytes.
		/// </summary>
		private int _curr_lev;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"curr_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int curr_lev
		{
			get { return _curr_lev; }
			set { _curr_lev = value; }
		}
		/// <summary>
		/// Each destinyPosInfo entry is written as its own length-prefixed field 5 record. Entries
		/// keep wire order when read back, and the list object itself is never replaced.
		/// </summary>
		private readonly System.Collections.Generic.List<destinyPosInfo> _DestinyInfo = new System.Collections.Generic.List<destinyPosInfo>();
		[global::ProtoBuf.ProtoMember(5, Name=@"DestinyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<destinyPosInfo> DestinyInfo
		{
			get { return _DestinyInfo; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"Avatar")]
	public partial class Avatar : ProtoBuf.IExtensible
	{
		public Avatar() {}
		
		/// <summary>
		/// Both members are required, so even a fresh Avatar writes id 0 and pos_lev 0 rather than
		/// omitting them.
		/// </summary>
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _pos_lev;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos_lev
		{
			get { return _pos_lev; }
			set { _pos_lev = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"DetailInfo")]
	public partial class DetailInfo : ProtoBuf.IExtensible
	{
		public DetailInfo() {}
		
		/// <summary>
		/// Repeated nested messages under field 1. Like every list in this class, it has no setter,
		/// and readers fill it by appending one entry per occurrence of the field.
		/// </summary>
		private readonly System.Collections.Generic.List<CardInfo_one> _cards = new System.Collections.Generic.List<CardInfo_one>();
		[global::ProtoBuf.ProtoMember(1, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<CardInfo_one> cards
		{
			get { return _cards; }
		}
		/// <summary>
		/// Repeated ints without packing, so each value carries its own key byte. Three small ids
		/// cost three key bytes plus three one-byte varints, six bytes, and a negative value takes
		/// ten bytes for its varint.
		/// </summary>
		private readonly System.Collections.Generic.List<int> _team = new System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<int> team
		{
			get { return _team; }
		}
		/// <summary>
		/// The four SkillInfo lists share an element type but use field numbers 3 to 6. The field
		/// number alone decides which list a received skill lands in, so swapping two numbers
		/// silently swaps the lists.
		/// </summary>
		private readonly System.Collections.Generic.List<SkillInfo> _mainweaponSkills = new System.Collections.Generic.List<SkillInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"mainweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<SkillInfo> mainweaponSkills
		{
			get { return _mainweaponSkills; }
		}
		private readonly System.Collections.Generic.List<SkillInfo> _secondaryweaponSkills = new System.Collections.Generic.List<SkillInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"secondaryweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<SkillInfo> secondaryweaponSkills
		{
			get { return _secondaryweaponSkills; }
		}
		private readonly System.Collections.Generic.List<SkillInfo> _defendweaponSkills = new System.Collections.Generic.List<SkillInfo>();
		[global::ProtoBuf.ProtoMember(5, Name=@"defendweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<SkillInfo> defendweaponSkills
		{
			get { return _defendweaponSkills; }
		}
		private readonly System.Collections.Generic.List<SkillInfo> _defendsecondaryweaponSkills = new System.Collections.Generic.List<SkillInfo>();
		[global::ProtoBuf.ProtoMember(6, Name=@"defendsecondaryweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<SkillInfo> defendsecondaryweaponSkills
		{
			get { return _defendsecondaryweaponSkills; }
		}
		/// <summary>
		/// Required but not initialised. A new DetailInfo holds null here until the member is set
		/// or filled by deserialization, so code reading artifactInfo must not assume it exists.
		/// </summary>
		private ArtifactInfo _artifactInfo;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"artifactInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ArtifactInfo artifactInfo
		{
			get { return _artifactInfo; }
			set { _artifactInfo = value; }
		}
		/// <summary>
		/// Optional nested messages here and below default to null and are skipped when null. A
		/// reader therefore sees null for each one the sender left out and has to test before use.
		/// </summary>
		private SCGemInfoRsp _gemInfo = null;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gemInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SCGemInfoRsp gemInfo
		{
			get { return _gemInfo; }
			set { _gemInfo = value; }
		}
		private SCFetterInfoRsp _fetterInfo = null;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fetterInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SCFetterInfoRsp fetterInfo
		{
			get { return _fetterInfo; }
			set { _fetterInfo = value; }
		}
		private SCPhalanxDataRsp _phalanxData = null;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"phalanxData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SCPhalanxDataRsp phalanxData
		{
			get { return _phalanxData; }
			set { _phalanxData = value; }
		}
		/// <summary>
		/// The same CheckRank contract that SCRankInfoRsp carries at field 1, here under field 11.
		/// Only the outer key differs; the nested bytes of a given CheckRank are identical in both
		/// messages.
		/// </summary>
		private CheckRank _ranks = null;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CheckRank ranks
		{
			get { return _ranks; }
			set { _ranks = value; }
		}
		private WingInfo _wing = null;
		/// <summary>
		/// Optional WingInfo; when present, its own required lev, adv and curr_lev are always
		/// written inside the nested record.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public WingInfo wing
		{
			get { return _wing; }
			set { _wing = value; }
		}
		private Avatar _avatar = null;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Avatar avatar
		{
			get { return _avatar; }
			set { _avatar = value; }
		}
		/// <summary>
		/// Field 14 follows the optional avatar at 13. Like the other lists, it stays empty rather
		/// than null when nothing arrives.
		/// </summary>
		private readonly System.Collections.Generic.List<Equip> _new_equips = new System.Collections.Generic.List<Equip>();
		[global::ProtoBuf.ProtoMember(14, Name=@"new_equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<Equip> new_equips
		{
			get { return _new_equips; }
		}
		private readonly System.Collections.Generic.List<sp_Info> _shipin = new System.Collections.Generic.List<sp_Info>();
		[global::ProtoBuf.ProtoMember(15, Name=@"shipin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<sp_Info> shipin
		{
			get { return _shipin; }
		}
		/// <summary>
		/// Unpacked repeated ints, like team, so each avatar id costs its own key plus a varint.
		/// </summary>
		private readonly System.Collections.Generic.List<int> _allAvatars = new System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(16, Name=@"allAvatars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<int> allAvatars
		{
			get { return _allAvatars; }
		}
		private PetsInfo _pet = null;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PetsInfo pet
		{
			get { return _pet; }
			set { _pet = value; }
		}
		/// <summary>
		/// Repeated nested records under field 18, appended in wire order during reading.
		/// </summary>
		private readonly System.Collections.Generic.List<fuwenPosInfo> _fuwenInfo = new System.Collections.Generic.List<fuwenPosInfo>();
		[global::ProtoBuf.ProtoMember(18, Name=@"fuwenInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<fuwenPosInfo> fuwenInfo
		{
			get { return _fuwenInfo; }
		}
		private SCTitleInfoRsp _titleInfo = null;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"titleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SCTitleInfoRsp titleInfo
		{
			get { return _titleInfo; }
			set { _titleInfo = value; }
		}
		/// <summary>
		/// When present, this carries an OpponentBattle whose single required rank is always
		/// encoded, even when it is 0.
		/// </summary>
		private OpponentBattle _battleInfo = null;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"battleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public OpponentBattle battleInfo
		{
			get { return _battleInfo; }
			set { _battleInfo = value; }
		}
		/// <summary>
		/// Required yet uninitialised, like artifactInfo. It stays null until assigned or read, and
		/// callers must check it before use.
		/// </summary>
		private detailHorse _horses;
		[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"horses", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public detailHorse horses
		{
			get { return _horses; }
			set { _horses = value; }
		}
		private FabaosInfo _fabao = null;
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"fabao", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public FabaosInfo fabao
		{
			get { return _fabao; }
			set { _fabao = value; }
		}
		/// <summary>
		/// Repeated avatarStarLevel records under field 23, appended in wire order on read.
		/// </summary>
		private readonly System.Collections.Generic.List<avatarStarLevel> _star_level = new System.Collections.Generic.List<avatarStarLevel>();
		[global::ProtoBuf.ProtoMember(23, Name=@"star_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<avatarStarLevel> star_level
		{
			get { return _star_level; }
		}
		/// <summary>
		/// The highest field number in DetailInfo. A new member needs a field number not already
		/// used here, or older peers will misread it.
		/// </summary>
		private SCWeaponAvatarDataRsp _weapon_avatar = null;
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"weapon_avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SCWeaponAvatarDataRsp weapon_avatar
		{
			get { return _weapon_avatar; }
			set { _weapon_avatar = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"OpponentBattle")]
	public partial class OpponentBattle : ProtoBuf.IExtensible
	{
		public OpponentBattle() {}
		
		/// <summary>
		/// Required, so rank is written even when 0, unlike the optional rank in Opponent.
		/// </summary>
		private int _rank;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"Opponent")]
	public partial class Opponent : ProtoBuf.IExtensible
	{
		public Opponent() {}
		
		/// <summary>
		/// A 64-bit value sent as a varint. Values up to 127 take one byte, and large or negative
		/// ids take up to ten.
		/// </summary>
		private long _rid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
		/// <summary>
		/// Optional int defaulting to 0. A rank of 0 is not written, so on reading, a sent 0 and an
		/// absent rank look the same.
		/// </summary>
		private int _rank = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private int _fight;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fight
		{
			get { return _fight; }
			set { _fight = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private string _name;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _avtar;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"avtar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int avtar
		{
			get { return _avtar; }
			set { _avtar = value; }
		}
		/// <summary>
		/// Optional, like rank. A zero vip is omitted, and reading leaves the default value in
		/// place.
		/// </summary>
		private int _vip = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		/// <summary>
		/// The initializer matches the DefaultValue attribute, so a fresh Opponent already holds
		/// the value that serialization skips. Change both together or the skip rule and the
		/// initial state diverge.
		/// </summary>
		private string _guildName = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string guildName
		{
			get { return _guildName; }
			set { _guildName = value; }
		}
		/// <summary>
		/// The attribute order differs from the members above but has no effect. Only the field
		/// number, format and default value drive encoding.
		/// </summary>
		private long _uid = default(long);
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private string _zname = "";
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string zname
		{
			get { return _zname; }
			set { _zname = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"Record")]
	public partial class Record : ProtoBuf.IExtensible
	{
		public Record() {}
		
		/// <summary>
		/// Required string with no initializer: a new Record holds null here until assigned or read
		/// from the wire.
		/// </summary>
		private string _opponentName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"opponentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string opponentName
		{
			get { return _opponentName; }
			set { _opponentName = value; }
		}
		/// <summary>
		/// type, status and time are required ints written even when 0, each as an unsigned varint
		/// of one to five bytes when non-negative.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _status;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private int _time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private int _opponentLevel;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"opponentLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int opponentLevel
		{
			get { return _opponentLevel; }
			set { _opponentLevel = value; }
		}
		private int _avtar;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"avtar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int avtar
		{
			get { return _avtar; }
			set { _avtar = value; }
		}
		/// <summary>
		/// Both ranks travel in every Record, so a receiver can compare them directly. For example,
		/// oldrank 15 and newrank 9 differ by 6.
		/// </summary>
		private int _oldrank;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"oldrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int oldrank
		{
			get { return _oldrank; }
			set { _oldrank = value; }
		}
		private int _newrank;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"newrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int newrank
		{
			get { return _newrank; }
			set { _newrank = value; }
		}
		/// <summary>
		/// Unknown fields from newer senders are kept here and re-emitted when the Record is
		/// serialized again.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
