/*
 * Declares reward and level tables as protobuf-net contracts. GuildPVEReward is an id-and-num pair
 * reused by every reward list here. ResGuildPVEReward keys a BossReward list and a Reward list by
 * a GuildPVERewardHead. ResGuildPVELevel keys Boss and Gurd entries, combat numbers and inReward
 * and allReward lists by a ResGuildPVELevelHead. Both head types compare by value, so rows can be
 * matched by their numbers rather than by instance, and each list type carries its rows under tag
 * 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildPVEReward")]
	public class GuildPVEReward : global::ProtoBuf.IExtensible
	{
			/// <summary>
			/// Created with the object, so id and num read through the wrappers' m_value even
			/// before any data is set.
			/// </summary>
			private EvalueInit _id = new EvalueInit();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}
			private EvalueInit _num = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int num
		{
			get { return _num.m_value; }
			set { _num.m_value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGuildPVEReward")]
	public class ResGuildPVEReward : global::ProtoBuf.IExtensible
	{
			/// <summary>
			/// Embedded as a nested message; it stays null until assigned or deserialized, so
			/// hashing or comparing a row's key needs ID to be set.
			/// </summary>
			private GuildPVERewardHead _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GuildPVERewardHead ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		  		/// <summary>
		  		/// BossReward and Reward are separate repeated fields (tags 2 and 3) of the same
		  		/// entry type. They are getter-only, so protobuf-net appends entries into these
		  		/// lists, and an empty list writes nothing.
		  		/// </summary>
		  		private readonly List<GuildPVEReward> _BossReward = new List<GuildPVEReward>();
		[global::ProtoBuf.ProtoMember(2, Name = @"BossReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GuildPVEReward> BossReward
		{
			get { return _BossReward; }
		}
		  		private readonly List<GuildPVEReward> _Reward = new List<GuildPVEReward>();
		[global::ProtoBuf.ProtoMember(3, Name = @"Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GuildPVEReward> Reward
		{
			get { return _Reward; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuildPVERewardList")]
	public class ResGuildPVERewardList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Getter-only list of rows; deserialization fills this instance.
		/// </summary>
		private readonly List<ResGuildPVEReward> _list = new List<ResGuildPVEReward>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ResGuildPVEReward> list
		{
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGuildPVELevel")]
		public class ResGuildPVELevel : global::ProtoBuf.IExtensible
			{
			/// <summary>
			/// Key of the level row; its hash is difficul * 1000 + pattern, so difficul 1 and
			/// pattern 2 hash to 1002.
			/// </summary>
			private ResGuildPVELevelHead _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResGuildPVELevelHead ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
				/// <summary>
				/// BossID and Boss, like GurdID and Gurd, sit under separate tags (2 and 3, 4 and
				/// 5): one an int column, the other a nested ResMosterModelID message.
				/// </summary>
				private EvalueInit _BossID = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"BossID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BossID
		{
			get { return _BossID.m_value; }
			set { _BossID.m_value = value; }
		}
			/// <summary>
			/// No initializer, so Boss stays null unless it is set or present in the data.
			/// </summary>
			private ResMosterModelID _Boss;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResMosterModelID Boss
		{
			get { return _Boss; }
			set { _Boss = value; }
		}
				private EvalueInit _GurdID = new EvalueInit();
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"GurdID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GurdID
		{
			get { return _GurdID.m_value; }
			set { _GurdID.m_value = value; }
		}
			/// <summary>
			/// Same as Boss: null until assigned or read from data.
			/// </summary>
			private ResMosterModelID _Gurd;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Gurd", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResMosterModelID Gurd
		{
			get { return _Gurd; }
			set { _Gurd = value; }
		}
		  		/// <summary>
		  		/// inReward and allReward use tags 6 and 7 and hold the same id-and-num entries as
		  		/// the reward table.
		  		/// </summary>
		  		private readonly List<GuildPVEReward> _inReward = new List<GuildPVEReward>();
		[global::ProtoBuf.ProtoMember(6, Name = @"inReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GuildPVEReward> inReward
		{
			get { return _inReward; }
		}
		  		private readonly List<GuildPVEReward> _allReward = new List<GuildPVEReward>();
		[global::ProtoBuf.ProtoMember(7, Name = @"allReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GuildPVEReward> allReward
		{
			get { return _allReward; }
		}
				/// <summary>
				/// Each int column from here through GurdBlood is held in its own EvalueInit and
				/// written as a TwosComplement varint under tags 8 to 14.
				/// </summary>
				private EvalueInit _OrWeapons = new EvalueInit();
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"OrWeapons", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int OrWeapons
		{
			get { return _OrWeapons.m_value; }
			set { _OrWeapons.m_value = value; }
		}
			private EvalueInit _SpWeapon = new EvalueInit();
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"SpWeapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SpWeapon
		{
			get { return _SpWeapon.m_value; }
			set { _SpWeapon.m_value = value; }
		}
			private EvalueInit _BossBlood = new EvalueInit();
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"BossBlood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BossBlood
		{
			get { return _BossBlood.m_value; }
			set { _BossBlood.m_value = value; }
		}
			private EvalueInit _fightPower = new EvalueInit();
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"fightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fightPower
		{
			get { return _fightPower.m_value; }
			set { _fightPower.m_value = value; }
		}
			private EvalueInit _BloodNum = new EvalueInit();
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"BloodNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BloodNum
		{
			get { return _BloodNum.m_value; }
			set { _BloodNum.m_value = value; }
		}
			private EvalueInit _BossAttack = new EvalueInit();
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"BossAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BossAttack
		{
			get { return _BossAttack.m_value; }
			set { _BossAttack.m_value = value; }
		}
			private EvalueInit _GurdBlood = new EvalueInit();
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"GurdBlood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GurdBlood
		{
			get { return _GurdBlood.m_value; }
			set { _GurdBlood.m_value = value; }
		}
		/// <summary>
		/// Keeps fields that are not in this contract; it is created only when GetExtensionObject
		/// is called with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuildPVELevelList")]
	public class ResGuildPVELevelList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Getter-only, so rows deserialized under tag 1 are appended to this one list.
		/// </summary>
		private readonly List<ResGuildPVELevel> _list = new List<ResGuildPVELevel>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ResGuildPVELevel> list
		{
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
