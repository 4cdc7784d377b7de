/*
 * Declares protobuf-net message contracts for avatar and expedition exchanges. Each class is a
 * plain data holder whose attributes tell the serializer three things for every property: its
 * field tag, its wire format and its default. Messages nest by reference: SCExpeditionDataRsp
 * carries ExpeditionData entries, SCExpeditionOpponentInfoRsp carries ExpeditionBoss entries,
 * SCExpeditionSweepRsp carries ExpeditionSweep entries, and SCAvatarGetRsp carries avatarGetTime
 * and avatarStarLevel entries. No class has logic beyond accessors. Every class keeps unknown wire
 * fields in an extension object so they survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace tortador
{
	/// <summary>
	/// The wire format identifies each field only by its ProtoMember number, so renaming a property
	/// is harmless on the wire. Renumbering a tag, or reusing one for another type, breaks
	/// compatibility with peers built against the old numbers.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCAvatarGetRsp")]
	public class SCAvatarGetRsp : IExtensible
	{
		/// <summary>
		/// Has no initializer, so it starts at 0; as a required field it is written even when it
		/// holds 0.
		/// </summary>
		private int _avatar;
		/// <summary>
		/// These initializers must match the DefaultValue attributes below. A value equal to the
		/// default is skipped on write, and an absent field leaves the initializer in place on
		/// read. If the two differed, a round trip would silently change the value.
		/// </summary>
		private int _wing_lev = (int)0;
		private int _wing_exp = (int)0;
		private int _pos_lev = (int)0;
		private int _wing_adv = (int)0;
		private bool _wing_hide = (bool)false;
		/// <summary>
		/// Required like _avatar, so a zero level is still sent, unlike the optional wing fields
		/// above.
		/// </summary>
		private int _wing_curr_lev;
		/// <summary>
		/// Stays null until the reader meets a tag this class does not declare, or until
		/// GetExtensionObject is called with createIfMissing true.
		/// </summary>
		private IExtension extensionObject;
		
		/// <summary>
		/// IsRequired forces a write even for 0. For example, avatar = 0 costs two bytes: key 0x08,
		/// then 0x00. With TwosComplement a negative int is sign-extended to ten varint bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"avatar", DataFormat = DataFormat.TwosComplement)]
		public int avatar
		{
			get { return _avatar; }
			set { _avatar = value; }
		}
		/// <summary>
		/// The list has no setter, so the deserializer adds to this existing instance.
		/// Deserializing into an already filled object therefore appends entries rather than
		/// replacing them.
		/// </summary>
		private readonly List<int> _own = new List<int>();
		/// <summary>
		/// The list is not packed, so each element carries its own key. For example, own = [5, 7]
		/// encodes as 0x10 0x05 0x10 0x07. An empty list writes nothing, so the reader cannot tell
		/// an empty list from an absent one.
		/// </summary>
		[ProtoMember(2, Name=@"own", DataFormat = DataFormat.TwosComplement)]
		public List<int> own
		{
			get { return _own; }
		}
		
		/// <summary>
		/// The field is optional with a default, so 0 is never written and the receiver cannot tell
		/// "zero" from "not sent". A non-zero value such as wing_lev = 3 encodes as 0x18 0x03.
		/// </summary>
		[DefaultValue((int)0)]
		[ProtoMember(3, IsRequired = false, Name=@"wing_lev", DataFormat = DataFormat.TwosComplement)]
		public int wing_lev
		{
			get { return _wing_lev; }
			set { _wing_lev = value; }
		}

		[DefaultValue((int)0)]
		[ProtoMember(4, IsRequired = false, Name=@"wing_exp", DataFormat = DataFormat.TwosComplement)]
		public int wing_exp
		{
			get { return _wing_exp; }
			set { _wing_exp = value; }
		}

		[DefaultValue((int)0)]
		[ProtoMember(5, IsRequired = false, Name=@"pos_lev", DataFormat = DataFormat.TwosComplement)]
		public int pos_lev
		{
			get { return _pos_lev; }
			set { _pos_lev = value; }
		}

		[DefaultValue((int)0)]
		[ProtoMember(6, IsRequired = false, Name=@"wing_adv", DataFormat = DataFormat.TwosComplement)]
		public int wing_adv
		{
			get { return _wing_adv; }
			set { _wing_adv = value; }
		}
		private readonly List<int> _unactive = new List<int>();
		[ProtoMember(7, Name=@"unactive", DataFormat = DataFormat.TwosComplement)]
		public List<int> unactive
		{
			get { return _unactive; }
		}
		
		/// <summary>
		/// DataFormat.Default on a message type writes each avatarGetTime as its own
		/// length-prefixed sub-message under tag 8.
		/// </summary>
		private readonly List<avatarGetTime> _time = new List<avatarGetTime>();
		[ProtoMember(8, Name=@"time", DataFormat = DataFormat.Default)]
		public List<avatarGetTime> time
		{
			get { return _time; }
		}
		
		/// <summary>
		/// false matches the default and is omitted; true encodes as key 0x48 followed by 0x01.
		/// </summary>
		[DefaultValue(false)]
		[ProtoMember(9, IsRequired = false, Name=@"wing_hide", DataFormat = DataFormat.Default)]
		public bool wing_hide
		{
			get { return _wing_hide; }
			set { _wing_hide = value; }
		}

		/// <summary>
		/// Marked required, so it is always written, even though the similar wing_lev field is
		/// optional.
		/// </summary>
		[ProtoMember(10, IsRequired = true, Name=@"wing_curr_lev", DataFormat = DataFormat.TwosComplement)]
		public int wing_curr_lev
		{
			get { return _wing_curr_lev; }
			set { _wing_curr_lev = value; }
		}
		/// <summary>
		/// Each avatarStarLevel is written as a separate length-prefixed entry. Duplicate ids are
		/// kept as separate entries, because a list does not merge them.
		/// </summary>
		private readonly List<avatarStarLevel> _star_level = new List<avatarStarLevel>();
		[ProtoMember(11, Name=@"star_level", DataFormat = DataFormat.Default)]
		public List<avatarStarLevel> star_level
		{
			get { return _star_level; }
		}
		
		/// <summary>
		/// protobuf-net calls this while reading an undeclared tag to obtain storage for it, and
		/// again while writing to replay the stored bytes. With createIfMissing false it returns
		/// null when nothing was stored.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

  /// <summary>
  /// Tags 1 to 5 match SCExpeditionDataRsp in number and type. Tag 6 differs: here it is a varint
  /// int, while there it is a repeated sub-message, so the two types do not parse each other's tag
  /// 6.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ExpeditionData")]
  public class ExpeditionData : IExtensible
	{
		/// <summary>
		/// hp is a float; the other scalar fields are ints.
		/// </summary>
		private float _hp;
		private int _unique;
		private int _resetTimes;
		private int _map_type;
		private IExtension extensionObject;
		private readonly List<ExpeditionMap> _maps = new List<ExpeditionMap>();
		private readonly List<int> _cards = new List<int>();
		
		/// <summary>
		/// FixedSize writes the float as four raw bytes after key 0x0D. Since the field is
		/// required, 0.0 is still sent, for five bytes in all.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"hp", DataFormat = DataFormat.FixedSize)]
		public float hp
		{
			get { return _hp; }
			set { _hp = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"unique", DataFormat = DataFormat.TwosComplement)]
		public int unique
		{
			get { return _unique; }
			set { _unique = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"resetTimes", DataFormat = DataFormat.TwosComplement)]
		public int resetTimes
		{
			get { return _resetTimes; }
			set { _resetTimes = value; }
		}
  		/// <summary>
  		/// Each ExpeditionMap is written as a separate length-prefixed entry under tag 4.
  		/// Deserialization appends to the list instead of assigning it.
  		/// </summary>
  		[ProtoMember(4, Name=@"maps", DataFormat = DataFormat.Default)]
  		public List<ExpeditionMap> maps
		{
			get { return _maps; }
		}
		
  		/// <summary>
  		/// The list is unpacked: every card id gets its own 0x28 key followed by its varint.
  		/// </summary>
  		[ProtoMember(5, Name=@"cards", DataFormat = DataFormat.TwosComplement)]
  		public List<int> cards
		{
			get { return _cards; }
		}
		
		/// <summary>
		/// Because this field is required, map_type 0 is written explicitly rather than omitted.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name=@"map_type", DataFormat = DataFormat.TwosComplement)]
		public int map_type
		{
			get { return _map_type; }
			set { _map_type = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Carries the same hp, unique, resetTimes, maps and cards fields as ExpeditionData, plus a
	/// list of ExpeditionData entries and an optional mapID.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCExpeditionDataRsp")]
	public class SCExpeditionDataRsp : IExtensible
	{
		private float _hp;
		private int _unique;
		private int _resetTimes;
		/// <summary>
		/// default(int) is 0, which matches the DefaultValue on the property, so an absent tag 7
		/// reads back as 0.
		/// </summary>
		private int _history_passed_mapID = default(int);
		private IExtension extensionObject;
		private readonly List<ExpeditionMap> _maps = new List<ExpeditionMap>();
		private readonly List<int> _cards = new List<int>();
		private readonly List<ExpeditionData> _expeditions = new List<ExpeditionData>();
		
		[ProtoMember(1, IsRequired = true, Name=@"hp", DataFormat = DataFormat.FixedSize)]
		public float hp
		{
			get { return _hp; }
			set { _hp = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"unique", DataFormat = DataFormat.TwosComplement)]
		public int unique
		{
			get { return _unique; }
			set { _unique = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"resetTimes", DataFormat = DataFormat.TwosComplement)]
		public int resetTimes
		{
			get { return _resetTimes; }
			set { _resetTimes = value; }
		}
  		[ProtoMember(4, Name=@"maps", DataFormat = DataFormat.Default)]
  		public List<ExpeditionMap> maps
		{
			get { return _maps; }
		}
		
  		[ProtoMember(5, Name=@"cards", DataFormat = DataFormat.TwosComplement)]
  		public List<int> cards
		{
			get { return _cards; }
		}
		
  		/// <summary>
  		/// Each element is a full ExpeditionData sub-message, including its own maps and cards
  		/// lists.
  		/// </summary>
  		[ProtoMember(6, Name=@"expeditions", DataFormat = DataFormat.Default)]
  		public List<ExpeditionData> expeditions
		{
			get { return _expeditions; }
		}
		
		/// <summary>
		/// As an optional field, 0 is not written, so a receiver reads "no value" and 0
		/// identically.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name=@"history_passed_mapID", DataFormat = DataFormat.TwosComplement)]
		public int history_passed_mapID
		{
			get { return _history_passed_mapID; }
			set { _history_passed_mapID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// This class has the same shape as CSExpeditionStartReq, CSExpeditionGetRewardReq and
	/// CSExpeditionRefreshBuffReq: one required int at tag 1. The same mapID therefore gives
	/// byte-identical messages for all four.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CSExpeditionOpponentInfoReq")]
	public class CSExpeditionOpponentInfoReq : IExtensible
	{
		private int _mapID;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"mapID", DataFormat = DataFormat.TwosComplement)]
		public int mapID
		{
			get { return _mapID; }
			set { _mapID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// All three ints are required and varint-encoded, so a zero in any of them is still written.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ExpeditionBoss")]
	public class ExpeditionBoss : IExtensible
	{
		private int _id;
		private int _batch;
		private int _pass;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"batch", DataFormat = DataFormat.TwosComplement)]
		public int batch
		{
			get { return _batch; }
			set { _batch = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"pass", DataFormat = DataFormat.TwosComplement)]
		public int pass
		{
			get { return _pass; }
			set { _pass = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
		/// <summary>
		/// The opponents list takes tag 1 ahead of the scalars. Tag numbers, not declaration
		/// position, decide which field is which.
		/// </summary>
		[Serializable, ProtoContract(Name=@"SCExpeditionOpponentInfoRsp")]
	public class SCExpeditionOpponentInfoRsp : IExtensible
	{
		private int _mapID;
		private int _buff;
		private IExtension extensionObject;
  		private readonly List<ExpeditionOpponent> _opponents = new List<ExpeditionOpponent>();
		/// <summary>
		/// Each ExpeditionOpponent is a separate length-prefixed entry.
		/// </summary>
		[ProtoMember(1, Name=@"opponents", DataFormat = DataFormat.Default)]
		public List<ExpeditionOpponent> opponents
		{
			get { return _opponents; }
		}
		
		[ProtoMember(2, IsRequired = true, Name=@"mapID", DataFormat = DataFormat.TwosComplement)]
		public int mapID
		{
			get { return _mapID; }
			set { _mapID = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"buff", DataFormat = DataFormat.TwosComplement)]
		public int buff
		{
			get { return _buff; }
			set { _buff = value; }
		}
		/// <summary>
		/// Each ExpeditionBoss entry is encoded with its own id, batch and pass values.
		/// </summary>
		private readonly List<ExpeditionBoss> _boss = new List<ExpeditionBoss>();
		[ProtoMember(4, Name=@"boss", DataFormat = DataFormat.Default)]
		public List<ExpeditionBoss> boss
		{
			get { return _boss; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"CSExpeditionStartReq")]
	public class CSExpeditionStartReq : IExtensible
	{
		private int _mapID;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"mapID", DataFormat = DataFormat.TwosComplement)]
		public int mapID
		{
			get { return _mapID; }
			set { _mapID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Properties are declared out of tag order (3, 1, 2, 4, 5, 8, 6, 7). Only the ProtoMember
	/// numbers matter on the wire.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CSExpeditionFinishReq")]
	public class CSExpeditionFinishReq : IExtensible
	{
		private int _mapID;
		private int _status;
		private float _hp;
		private int _unique;
		/// <summary>
		/// Has no initializer, so it is null until assigned.
		/// </summary>
		private string _md5;
		private int _used_time = default(int);
		private IExtension extensionObject;
  		/// <summary>
  		/// Holds 64-bit values. Varint-encoded negatives take ten bytes, the same as with int
  		/// fields.
  		/// </summary>
  		private readonly List<long> _killMonsterIDs = new List<long>();
  		private readonly List<long> _opponentRids = new List<long>();
		/// <summary>
		/// The list is unpacked: each id is written as key 0x18 followed by its varint. Three ids
		/// therefore mean three keys.
		/// </summary>
		[ProtoMember(3, Name=@"killMonsterIDs", DataFormat = DataFormat.TwosComplement)]
		public List<long> killMonsterIDs
		{
			get { return _killMonsterIDs; }
		}
		
		[ProtoMember(1, IsRequired = true, Name=@"mapID", DataFormat = DataFormat.TwosComplement)]
		public int mapID
		{
			get { return _mapID; }
			set { _mapID = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}

		/// <summary>
		/// Tag 4 is fixed32: key 0x25 followed by four bytes.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"hp", DataFormat = DataFormat.FixedSize)]
		public float hp
		{
			get { return _hp; }
			set { _hp = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"unique", DataFormat = DataFormat.TwosComplement)]
		public int unique
		{
			get { return _unique; }
			set { _unique = value; }
		}
  		/// <summary>
  		/// Tag 8 gives key 0x40 for each element, written once per element because the list is
  		/// unpacked.
  		/// </summary>
  		[ProtoMember(8, Name=@"opponentRids", DataFormat = DataFormat.TwosComplement)]
  		public List<long> opponentRids
		{
			get { return _opponentRids; }
		}
		
		/// <summary>
		/// DataFormat.Default writes the string as a length prefix followed by UTF-8 bytes.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name=@"md5", DataFormat = DataFormat.Default)]
		public string md5
		{
			get { return _md5; }
			set { _md5 = value; }
		}
		/// <summary>
		/// The field is optional, so a used_time of 0 is left off the wire entirely.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name=@"used_time", DataFormat = DataFormat.TwosComplement)]
		public int used_time
		{
			get { return _used_time; }
			set { _used_time = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// A single required status int, written even when 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCExpeditionFinishRsp")]
	public class SCExpeditionFinishRsp : IExtensible
	{
		private int _status;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"CSExpeditionGetRewardReq")]
	public class CSExpeditionGetRewardReq : IExtensible
	{
		private int _mapID;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"mapID", DataFormat = DataFormat.TwosComplement)]
		public int mapID
		{
			get { return _mapID; }
			set { _mapID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// The three CSItem lists are separate fields (tags 3, 4 and 5). Items are not moved between
	/// them on read, so each list comes back with only the entries sent under its own tag.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCExpeditionGetRewardRsp")]
	public class SCExpeditionGetRewardRsp : IExtensible
	{
		private int _glod;
		private int _general;
		private IExtension extensionObject;
  		private readonly List<CSItem> _items = new List<CSItem>();
		[ProtoMember(3, Name=@"items", DataFormat = DataFormat.Default)]
		public List<CSItem> items
		{
			get { return _items; }
		}
		
  		private readonly List<CSItem> _additionalItems = new List<CSItem>();
		[ProtoMember(4, Name=@"additionalItems", DataFormat = DataFormat.Default)]
		public List<CSItem> additionalItems
		{
			get { return _additionalItems; }
		}
		private readonly List<CSItem> _vipawardItems = new List<CSItem>();
		[ProtoMember(5, Name=@"vipawardItems", DataFormat = DataFormat.Default)]
		public List<CSItem> vipawardItems
		{
			get { return _vipawardItems; }
		}
		
		/// <summary>
		/// glod is required at tag 1 and written as a varint even when 0. The name is used as
		/// declared.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"glod", DataFormat = DataFormat.TwosComplement)]
		public int glod
		{
			get { return _glod; }
			set { _glod = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"general", DataFormat = DataFormat.TwosComplement)]
		public int general
		{
			get { return _general; }
			set { _general = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"CSExpeditionRefreshBuffReq")]
	public class CSExpeditionRefreshBuffReq : IExtensible
	{
		private int _mapID;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"mapID", DataFormat = DataFormat.TwosComplement)]
		public int mapID
		{
			get { return _mapID; }
			set { _mapID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"SCExpeditionRefreshBuffRsp")]
	public class SCExpeditionRefreshBuffRsp : IExtensible
	{
		private int _buff;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"buff", DataFormat = DataFormat.TwosComplement)]
		public int buff
		{
			get { return _buff; }
			set { _buff = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// ids is repeated and optional by nature, and map_type is optional. A request with no ids and
	/// map_type 0 serializes to zero bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CSExpeditionSummonReq")]
	public class CSExpeditionSummonReq : IExtensible
	{
		private int _map_type = default(int);
		private IExtension extensionObject;
  		private readonly List<int> _ids = new List<int>();
		[ProtoMember(1, Name=@"ids", DataFormat = DataFormat.TwosComplement)]
		public List<int> ids
		{
			get { return _ids; }
		}
		
		/// <summary>
		/// The initializer default(int) and DefaultValue(default(int)) agree, so an absent field
		/// reads back as 0.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"map_type", DataFormat = DataFormat.TwosComplement)]
		public int map_type
		{
			get { return _map_type; }
			set { _map_type = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
		/// <summary>
		/// The only field is optional. With map_type 0 and no stored extensions, the whole message
		/// encodes as zero bytes.
		/// </summary>
		[Serializable, ProtoContract(Name=@"CSExpeditionSweepReq")]
	public class CSExpeditionSweepReq : IExtensible
	{
		private int _map_type = default(int);
		private IExtension extensionObject;
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"map_type", DataFormat = DataFormat.TwosComplement)]
		public int map_type
		{
			get { return _map_type; }
			set { _map_type = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
  
  /// <summary>
  /// mapID is declared last but uses tag 1, while the two item lists use tags 2 and 3.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ExpeditionSweep")]
  public class ExpeditionSweep : IExtensible
  {
		private int _mapID;
		private IExtension extensionObject;
		private readonly List<CSItem> _items = new List<CSItem>();
		[ProtoMember(2, Name=@"items", DataFormat = DataFormat.Default)]
		public List<CSItem> items
		{
			get { return _items; }
		}
		
  		/// <summary>
  		/// vipawardItems sits at tag 3 here but at tag 5 in SCExpeditionGetRewardRsp; tag numbers
  		/// are per message.
  		/// </summary>
  		private readonly List<CSItem> _vipawardItems = new List<CSItem>();
		[ProtoMember(3, Name=@"vipawardItems", DataFormat = DataFormat.Default)]
		public List<CSItem> vipawardItems
		{
			get { return _vipawardItems; }
		}
		
		[ProtoMember(1, IsRequired = true, Name=@"mapID", DataFormat = DataFormat.TwosComplement)]
		public int mapID
		{
			get { return _mapID; }
			set { _mapID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// The message holds nothing but the list, so an empty sweepList produces an empty message.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCExpeditionSweepRsp")]
	public class SCExpeditionSweepRsp : IExtensible
	{
		private IExtension extensionObject;
		private readonly List<ExpeditionSweep> _sweepList = new List<ExpeditionSweep>();
		[ProtoMember(1, Name=@"sweepList", DataFormat = DataFormat.Default)]
		public List<ExpeditionSweep> sweepList
		{
			get { return _sweepList; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Same shape as CSAvatarBuyReq: one required avatar int at tag 1, so both produce identical
	/// bytes for the same value.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CSAvatarSetReq")]
	public class CSAvatarSetReq : IExtensible
	{
		private int _avatar;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"avatar", DataFormat = DataFormat.TwosComplement)]
		public int avatar
		{
			get { return _avatar; }
			set { _avatar = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// The element type of SCAvatarGetRsp.time. Both ints are required, so zeros are still written
	/// inside each entry.
	/// </summary>
	[Serializable, ProtoContract(Name=@"avatarGetTime")]
	public class avatarGetTime : IExtensible
	{
		private int _id;
		private int _time;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// The element type of SCAvatarGetRsp.star_level. Both id and level are required varints.
	/// </summary>
	[Serializable, ProtoContract(Name=@"avatarStarLevel")]
	public class avatarStarLevel : IExtensible
	{
		private int _id;
		private int _level;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"CSAvatarBuyReq")]
	public class CSAvatarBuyReq : IExtensible
	{
		private int _avatar;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"avatar", DataFormat = DataFormat.TwosComplement)]
		public int avatar
		{
			get { return _avatar; }
			set { _avatar = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Holds one required int at tag 1, written even when it is 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCAvatarBuyRsp")]
	public class SCAvatarBuyRsp : IExtensible
	{
		private int _time;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
