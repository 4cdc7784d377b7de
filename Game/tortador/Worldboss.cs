/*
 * Protobuf-net messages for a world boss fight. They cover an info response, a start response, a
 * damage request, a request carrying a type, a hit-point sync, rank responses, an end result and
 * an enter-or-leave flag. statue_info nests in both the info and end responses, while world_rank
 * values fill the rank lists and the single my_rank slots. Optional fields that are absent read
 * back as their initializers, and required ones are always written. Every type keeps an extension
 * slot that carries undeclared fields through a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
    #region statue_info
    
	/// <summary>
	/// Groups avatar, name, weapon, lev and rid (the five required fields 1 to 5) with wing, title
	/// and weapon_avatar settings. title and title_hide in fields 12 and 13 are required too, even
	/// though they follow a run of optional fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="statue_info")]
    public class statue_info : global::ProtoBuf.IExtensible
    {
	
		private int _avatar;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int avatar
		{
		    get { return _avatar; }
		    set { _avatar = value; }
		}
	
		private string _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
		    get { return _name; }
		    set { _name = value; }
		}
	
		private int _weapon;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int weapon
		{
		    get { return _weapon; }
		    set { _weapon = value; }
		}
	
		private int _lev;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lev
		{
		    get { return _lev; }
		    set { _lev = value; }
		}
	
		/// <summary>
		/// rid is the only 64-bit value in this type. As a TwosComplement varint it takes one byte
		/// for 1 and ten bytes for any negative value.
		/// </summary>
		private long _rid;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long rid
		{
		    get { return _rid; }
		    set { _rid = value; }
		}
	
		/// <summary>
		/// Optional members here are skipped on write when they equal their DefaultValue, and they
		/// keep their initializer when missing on read. A receiver therefore cannot tell a zero vip
		/// from an unsent one.
		/// </summary>
		private int _vip = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip
		{
		    get { return _vip; }
		    set { _vip = value; }
		}
	
		private string _guildname = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="guildname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string guildname
		{
		    get { return _guildname; }
		    set { _guildname = value; }
		}
		private int _wing_lev = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int wing_lev
		{
		    get { return _wing_lev; }
		    set { _wing_lev = value; }
		}
	
		private int _wing_adv = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int wing_adv
		{
		    get { return _wing_adv; }
		    set { _wing_adv = value; }
		}
	
		private int _avatar_pos = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="avatar_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int avatar_pos
		{
		    get { return _avatar_pos; }
		    set { _avatar_pos = value; }
		}
	
		/// <summary>
		/// A bool in Default format is a varint of 0 or 1. Because it is optional with a false
		/// default, it is written only when true.
		/// </summary>
		private bool _wing_hide = default(bool);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="wing_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool wing_hide
		{
		    get { return _wing_hide; }
		    set { _wing_hide = value; }
		}
	
		private int _title;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int title
		{
		    get { return _title; }
		    set { _title = value; }
		}
	
		/// <summary>
		/// title_hide is an int, not a bool. Because it is required, it is written as a varint even
		/// at zero, unlike the optional fields around it.
		/// </summary>
		private int _title_hide;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="title_hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int title_hide
		{
		    get { return _title_hide; }
		    set { _title_hide = value; }
		}
	
		private int _weapon_avatar = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="weapon_avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int weapon_avatar
		{
		    get { return _weapon_avatar; }
		    set { _weapon_avatar = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region SCWorldBossInfoRsp

    /// <summary>
    /// Members are declared out of field-number order (3, 4, 1, 2, then 5 onward). This is
    /// harmless, because protobuf-net matches values by field number rather than by position in the
    /// class. Reordering the declarations changes nothing on the wire, but changing any number
    /// breaks decoding on the other side.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCWorldBossInfoRsp")]
    public class SCWorldBossInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly list exposed only through a getter. Decoding appends each field-3 world_rank
        /// into it, so merging into an instance that already holds entries adds to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<world_rank> _ranks = new global::System.Collections.Generic.List<world_rank>();
        [global::ProtoBuf.ProtoMember(3, Name = @"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<world_rank> ranks
        {
            get { return _ranks; }
        }
  
        /// <summary>
        /// Unpacked repeated ints: each hp_skill value is sent under its own field-4 tag, with
        /// order and duplicates preserved.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _hp_skill = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(4, Name = @"hp_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> hp_skill
        {
            get { return _hp_skill; }
        }
  
        private int _left_fuhuo = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"left_fuhuo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_fuhuo
        {
            get { return _left_fuhuo; }
            set { _left_fuhuo = value; }
        }
        /// <summary>
        /// Reference member that defaults to null. When left null nothing is written for field 2,
        /// and when the field is absent on read my_rank stays null, so readers check it before use.
        /// </summary>
        private world_rank _my_rank = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"my_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public world_rank my_rank
        {
            get { return _my_rank; }
            set { _my_rank = value; }
        }
        private int _boss_lv = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"boss_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int boss_lv
        {
            get { return _boss_lv; }
            set { _boss_lv = value; }
        }
        /// <summary>
        /// 64-bit hit points, optional with a zero default. A boss at zero and an unsent value both
        /// decode as zero, and max_hp in field 10 follows the same rule.
        /// </summary>
        private long _cur_boss_hp = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"cur_boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cur_boss_hp
        {
            get { return _cur_boss_hp; }
            set { _cur_boss_hp = value; }
        }
        /// <summary>
        /// start_time and end_time are 32-bit ints. They are optional here but required in
        /// SCWorldBossStartRsp, which carries the same pair.
        /// </summary>
        private int _start_time = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        private int _end_time = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        /// <summary>
        /// Same null-default rule as my_rank: infos is a nested statue_info that may be missing
        /// entirely.
        /// </summary>
        private statue_info _infos = null;

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public statue_info infos
        {
            get { return _infos; }
            set { _infos = value; }
        }
        private long _max_hp = default(long);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long max_hp
        {
            get { return _max_hp; }
            set { _max_hp = value; }
        }
        /// <summary>
        /// Store for undeclared fields. Extensible.GetExtensionObject creates it lazily when
        /// createIfMissing is true; otherwise it may stay null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion

    #region CSWorldBossDamageReq

    /// <summary>
    /// A single required 64-bit damage value. A negative value still encodes, taking ten bytes as a
    /// two's complement varint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSWorldBossDamageReq")]
	public class CSWorldBossDamageReq : global::ProtoBuf.IExtensible
	{	
		private long _damage;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long damage
		{
		    get { return _damage; }
		    set { _damage = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    #endregion

    #region SCWorldBossHPsynRsp

    /// <summary>
    /// Carries only a required 64-bit left_hp. Even a zero is written as a tag plus a varint, so
    /// the message always has content on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCWorldBossHPsynRsp")]
    public class SCWorldBossHPsynRsp : global::ProtoBuf.IExtensible
    {
        private long _left_hp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "left_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long left_hp
        {
            get { return _left_hp; }
            set { _left_hp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion

    #region SCWorldBossRankRsp

    /// <summary>
    /// Wraps one required world_rank in field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCWorldBossRankRsp")]
	public class SCWorldBossRankRsp : global::ProtoBuf.IExtensible
	{	
		private world_rank _my_rank;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="my_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public world_rank my_rank
		{
		    get { return _my_rank; }
		    set { _my_rank = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    #endregion

    #region SCWorldBossTopRankRsp

    /// <summary>
    /// Holds only a rank list. An empty list writes no bytes beyond extension data, and a receiver
    /// then sees an empty list rather than null, because the readonly list always exists.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCWorldBossTopRankRsp")]
    public class SCWorldBossTopRankRsp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<world_rank> _ranks = new global::System.Collections.Generic.List<world_rank>();
        [global::ProtoBuf.ProtoMember(1, Name = @"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<world_rank> ranks
        {
            get { return _ranks; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion

    #region SCWorldBossEndRsp

    /// <summary>
    /// A required isSuccess flag, written even when false, then an optional last_shotname, an
    /// optional statue_info and a repeated world_rank list. These use the same shapes as
    /// SCWorldBossInfoRsp.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCWorldBossEndRsp")]
    public class SCWorldBossEndRsp : global::ProtoBuf.IExtensible
    {
        private bool _isSuccess;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        /// <summary>
        /// Optional string compared against its DefaultValue before writing. Keeping the
        /// initializer equal to the attribute lets an unsent value decode to what the sender held.
        /// </summary>
        private string _last_shotname = "";

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "last_shotname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string last_shotname
        {
            get { return _last_shotname; }
            set { _last_shotname = value; }
        }
        private statue_info _infos = null;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public statue_info infos
        {
            get { return _infos; }
            set { _infos = value; }
        }
        private readonly global::System.Collections.Generic.List<world_rank> _ranks = new global::System.Collections.Generic.List<world_rank>();
        [global::ProtoBuf.ProtoMember(4, Name = "ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<world_rank> ranks
        {
            get { return _ranks; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion

    #region CSWorldBossFuhuoReq

    /// <summary>
    /// A single required int type, written even when zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSWorldBossFuhuoReq")]
	public class CSWorldBossFuhuoReq : global::ProtoBuf.IExtensible
	{	
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
		    get { return _type; }
		    set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    #endregion

    #region SCWorldBossStartRsp

    /// <summary>
    /// Unlike SCWorldBossInfoRsp, where the same names are optional, boss_lv, cur_boss_hp,
    /// start_time and end_time are required here and written even at zero. The numbers differ too:
    /// hp_skill is field 1 here but field 4 there, boss_lv is 2 here but 5 there.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCWorldBossStartRsp")]
	public class SCWorldBossStartRsp : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<int> _hp_skill = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"hp_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> hp_skill
		{
			get { return _hp_skill; }
		}
	
		private int _boss_lv;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="boss_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int boss_lv
		{
		    get { return _boss_lv; }
		    set { _boss_lv = value; }
		}
	
		private long _cur_boss_hp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="cur_boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long cur_boss_hp
		{
		    get { return _cur_boss_hp; }
		    set { _cur_boss_hp = value; }
		}
	
		private int _start_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int start_time
		{
		    get { return _start_time; }
		    set { _start_time = value; }
		}
	
		private int _end_time;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int end_time
		{
		    get { return _end_time; }
		    set { _end_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    #endregion

    #region CSWorldBossEnterOrLeaveRsp

    /// <summary>
    /// One required bool, sent after its tag as a single varint byte of 0 or 1. false is still
    /// written because the field is required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSWorldBossEnterOrLeaveRsp")]
	public class CSWorldBossEnterOrLeaveRsp : global::ProtoBuf.IExtensible
	{	
		private bool _enter;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="enter", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool enter
		{
		    get { return _enter; }
		    set { _enter = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    #endregion
}
