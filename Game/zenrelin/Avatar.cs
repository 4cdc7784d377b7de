/*
 * Declares protobuf-net message contracts for game tables: records grouped by variant, named float
 * constants, cost records, activities with nested conditions and items, and a two-int avatar key.
 * Each Res…List class wraps one repeated field 1, so decoding one of them yields a whole table as
 * a list of records. Every int property keeps its value in an EvalueInit's m_value and the one
 * float in an EvalueFloat, while the public properties expose plain values for protobuf-net to
 * read and write. Each class implements IExtensible, so wire fields it does not declare are kept
 * and written back. AvatarID adds value equality and hashing so it can act as a dictionary or set
 * key.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
/// <summary>
/// Eighteen fields; numbers 1 to 16 are required, so protobuf-net writes them even when they hold 0
/// or an empty value, while 17 and 18 are optional and are left out when they equal their declared
/// defaults.
/// </summary>
[System.Serializable]
	[ProtoContract(Name=@"DiamondInfo")]
	public class DiamondInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net creates the object through this parameterless constructor and then assigns
		/// each decoded field through its property setter.
		/// </summary>
		public DiamondInfo() {}
		

		/// <summary>
		/// The wrapper is created by the field initializer, so every getter and setter below can
		/// reach m_value on a new instance without a null check.
		/// </summary>
		private EvalueInit _ID = new EvalueInit();
		/// <summary>
		/// TwosComplement writes the raw two's-complement value as a varint, so a negative ID takes
		/// ten bytes on the wire instead of the one or two bytes a ZigZag encoding would use.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
		// The int is stored in the wrapper's m_value, not in a plain field, so reads and writes
		// both pass through that object.
		get { return this._ID.m_value; }
		set { this._ID.m_value = value; }
		}
		/// <summary>
		/// String fields without an initializer stay null on a new instance until a setter or the
		/// decoder assigns them.
		/// </summary>
		private string _name;
		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
		get { return _name; }
		set { _name = value; }
		}
		private string _icon;
		[ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = DataFormat.Default)]
		public string icon
		{
		get { return _icon; }
		set { _icon = value; }
		}
		/// <summary>
		/// IOS and AZ are nested DiamondItem messages, written as length-delimited embedded
		/// messages under tags 4 and 5.
		/// </summary>
		private DiamondItem _IOS;
		[ProtoMember(4, IsRequired = true, Name=@"IOS", DataFormat = DataFormat.Default)]
		public DiamondItem IOS
		{
		get { return _IOS; }
		set { _IOS = value; }
		}
		private DiamondItem _AZ;
		[ProtoMember(5, IsRequired = true, Name=@"AZ", DataFormat = DataFormat.Default)]
		public DiamondItem AZ
		{
		get { return _AZ; }
		set { _AZ = value; }
		}
		/// <summary>
		/// Same wrapper pattern as ID; perDayGive is field 6 and uses the same varint encoding.
		/// </summary>
		private EvalueInit _perDayGive = new EvalueInit();
		[ProtoMember(6, IsRequired = true, Name=@"perDayGive", DataFormat = DataFormat.TwosComplement)]
		public int perDayGive
		{
		get { return this._perDayGive.m_value; }
		set { this._perDayGive.m_value = value; }
		}
		private string _ProductID;
		[ProtoMember(7, IsRequired = true, Name=@"ProductID", DataFormat = DataFormat.Default)]
		public string ProductID
		{
		get { return _ProductID; }
		set { _ProductID = value; }
		}
		private EvalueInit _gifts_id = new EvalueInit();
		[ProtoMember(8, IsRequired = true, Name=@"gifts_id", DataFormat = DataFormat.TwosComplement)]
		public int gifts_id
		{
		get { return this._gifts_id.m_value; }
		set { this._gifts_id.m_value = value; }
		}
		private EvalueInit _PublicGiftsID = new EvalueInit();
		[ProtoMember(9, IsRequired = true, Name=@"PublicGiftsID", DataFormat = DataFormat.TwosComplement)]
		public int PublicGiftsID
		{
		get { return this._PublicGiftsID.m_value; }
		set { this._PublicGiftsID.m_value = value; }
		}
		private EvalueInit _Rewardnum = new EvalueInit();
		[ProtoMember(10, IsRequired = true, Name=@"Rewardnum", DataFormat = DataFormat.TwosComplement)]
		public int Rewardnum
		{
		get { return this._Rewardnum.m_value; }
		set { this._Rewardnum.m_value = value; }
		}
		private string _Describe;
		[ProtoMember(11, IsRequired = true, Name=@"Describe", DataFormat = DataFormat.Default)]
		public string Describe
		{
		get { return _Describe; }
		set { _Describe = value; }
		}
		private string _itemicon;
		[ProtoMember(12, IsRequired = true, Name=@"itemicon", DataFormat = DataFormat.Default)]
		public string itemicon
		{
		get { return _itemicon; }
		set { _itemicon = value; }
		}
		private EvalueInit _LevelGiftID = new EvalueInit();
		[ProtoMember(13, IsRequired = true, Name=@"LevelGiftID", DataFormat = DataFormat.TwosComplement)]
		public int LevelGiftID
		{
		get { return this._LevelGiftID.m_value; }
		set { this._LevelGiftID.m_value = value; }
		}
		private EvalueInit _HideRelease = new EvalueInit();
		[ProtoMember(14, IsRequired = true, Name=@"HideRelease", DataFormat = DataFormat.TwosComplement)]
		public int HideRelease
		{
		get { return this._HideRelease.m_value; }
		set { this._HideRelease.m_value = value; }
		}
		private EvalueInit _TriggerLevel = new EvalueInit();
		[ProtoMember(15, IsRequired = true, Name=@"TriggerLevel", DataFormat = DataFormat.TwosComplement)]
		public int TriggerLevel
		{
		get { return this._TriggerLevel.m_value; }
		set { this._TriggerLevel.m_value = value; }
		}
		private EvalueInit _LevelGiftNotFirst = new EvalueInit();
		[ProtoMember(16, IsRequired = true, Name=@"LevelGiftNotFirst", DataFormat = DataFormat.TwosComplement)]
		public int LevelGiftNotFirst
		{
		get { return this._LevelGiftNotFirst.m_value; }
		set { this._LevelGiftNotFirst.m_value = value; }
		}
		private EvalueInit _IsActivity = new EvalueInit();
		/// <summary>
		/// Because this field is optional with DefaultValue 0, protobuf-net does not write it when
		/// it equals 0, and if it is absent from the input the property keeps whatever the fresh
		/// EvalueInit holds.
		/// </summary>
		[ProtoMember(17, IsRequired = false, Name=@"IsActivity", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int IsActivity
		{
		get { return this._IsActivity.m_value; }
		set { this._IsActivity.m_value = value; }
		}
		/// <summary>
		/// The "" initializer matches the DefaultValue below, so a missing field 18 reads back as
		/// "" rather than null, and "" is not written.
		/// </summary>
		private string _FName = "";
		[ProtoMember(18, IsRequired = false, Name=@"FName", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string FName
		{
		get { return _FName; }
		set { _FName = value; }
		}
		/// <summary>
		/// Holds wire fields whose numbers this class does not declare, so re-serializing an object
		/// keeps data from a newer schema.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, reachable only through an IExtensible reference; with
		/// createIfMissing false it can return null when no unknown fields were read.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// An ID followed by six DiamondInfo messages; fields 2 to 5 are required, and 6 and 7 are
	/// optional.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name=@"DiamondVer")]
	public class DiamondVer : global::ProtoBuf.IExtensible
	{
		public DiamondVer() {}
		

		private EvalueInit _ID = new EvalueInit();
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
		get { return this._ID.m_value; }
		set { this._ID.m_value = value; }
		}
		private DiamondInfo _dl;
		[ProtoMember(2, IsRequired = true, Name=@"dl", DataFormat = DataFormat.Default)]
		public DiamondInfo dl
		{
		get { return _dl; }
		set { _dl = value; }
		}
		private DiamondInfo _tw;
		[ProtoMember(3, IsRequired = true, Name=@"tw", DataFormat = DataFormat.Default)]
		public DiamondInfo tw
		{
		get { return _tw; }
		set { _tw = value; }
		}
		private DiamondInfo _vi;
		[ProtoMember(4, IsRequired = true, Name=@"vi", DataFormat = DataFormat.Default)]
		public DiamondInfo vi
		{
		get { return _vi; }
		set { _vi = value; }
		}
		private DiamondInfo _oscn;
		[ProtoMember(5, IsRequired = true, Name=@"oscn", DataFormat = DataFormat.Default)]
		public DiamondInfo oscn
		{
		get { return _oscn; }
		set { _oscn = value; }
		}
		private DiamondInfo _smt;
		/// <summary>
		/// For an optional message field the null default means nothing is written when it is null,
		/// and after decoding a null smt means field 6 was absent.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(6, IsRequired = false, Name=@"smt", DataFormat = DataFormat.Default)]
		public DiamondInfo smt
		{
		get { return _smt; }
		set { _smt = value; }
		}
		private DiamondInfo _OS;
		/// <summary>
		/// OS follows the same rule as smt: a null after decoding means field 7 was not in the
		/// input.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(7, IsRequired = false, Name=@"OS", DataFormat = DataFormat.Default)]
		public DiamondInfo OS
		{
		get { return _OS; }
		set { _OS = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Top-level container: decoding it produces one DiamondVer per repeated field-1 entry, in wire
	/// order.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name=@"ResDiamondList")]
	public class ResDiamondList : global::ProtoBuf.IExtensible
	{
		public ResDiamondList() {}
		
		/// <summary>
		/// The list is readonly and has no setter, so protobuf-net fills it by adding to this
		/// instance; merging into an object whose list already has entries appends instead of
		/// replacing, and the list is never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<DiamondVer> _list = new global::System.Collections.Generic.List<DiamondVer>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public global::System.Collections.Generic.List<DiamondVer> list
		{
			// Callers can add or remove entries on the returned list, but cannot swap in another
			// list.
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One named numeric constant: an ID, a float value, and a symbol string.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name=@"Constant")]
	public class Constant : global::ProtoBuf.IExtensible
	{
		public Constant() {}
		

		private EvalueInit _ID = new EvalueInit();
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
		get { return this._ID.m_value; }
		set { this._ID.m_value = value; }
		}
		/// <summary>
		/// EvalueFloat plays the same role for the float that EvalueInit plays for ints.
		/// </summary>
		private EvalueFloat _value = new EvalueFloat();
		/// <summary>
		/// FixedSize writes the float as a four-byte fixed32 value, so every constant costs the tag
		/// plus exactly four bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = DataFormat.FixedSize)]
		public float value
		{
		get { return this._value.m_value; }
		set { this._value.m_value = value; }
		}
		private string _symbol;
		[ProtoMember(3, IsRequired = true, Name=@"symbol", DataFormat = DataFormat.Default)]
		public string symbol
		{
		get { return _symbol; }
		set { _symbol = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Same container pattern as ResDiamondList, with repeated Constant records under field 1.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name=@"ResConstantList")]
	public class ResConstantList : global::ProtoBuf.IExtensible
	{
		public ResConstantList() {}
		
		/// <summary>
		/// Get-only and readonly like the other lists, so decoded Constants are added to this
		/// instance.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Constant> _list = new global::System.Collections.Generic.List<Constant>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public global::System.Collections.Generic.List<Constant> list
		{
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Twelve required int fields numbered 1 to 12, each wrapped in its own EvalueInit.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name=@"Gamble")]
	public class Gamble : global::ProtoBuf.IExtensible
	{
		public Gamble() {}
		

		private EvalueInit _ID = new EvalueInit();
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
		get { return this._ID.m_value; }
		set { this._ID.m_value = value; }
		}
		/// <summary>
		/// Because every field here is required, a zero is still written: costDiamond = 0 still
		/// takes two bytes, one for the tag of field 4 and one for the zero varint.
		/// </summary>
		private EvalueInit _costGold = new EvalueInit();
		[ProtoMember(2, IsRequired = true, Name=@"costGold", DataFormat = DataFormat.TwosComplement)]
		public int costGold
		{
		get { return this._costGold.m_value; }
		set { this._costGold.m_value = value; }
		}
		private EvalueInit _goldLib = new EvalueInit();
		[ProtoMember(3, IsRequired = true, Name=@"goldLib", DataFormat = DataFormat.TwosComplement)]
		public int goldLib
		{
		get { return this._goldLib.m_value; }
		set { this._goldLib.m_value = value; }
		}
		private EvalueInit _costDiamond = new EvalueInit();
		[ProtoMember(4, IsRequired = true, Name=@"costDiamond", DataFormat = DataFormat.TwosComplement)]
		public int costDiamond
		{
		get { return this._costDiamond.m_value; }
		set { this._costDiamond.m_value = value; }
		}
		private EvalueInit _OnceDiamondLib = new EvalueInit();
		[ProtoMember(5, IsRequired = true, Name=@"OnceDiamondLib", DataFormat = DataFormat.TwosComplement)]
		public int OnceDiamondLib
		{
		get { return this._OnceDiamondLib.m_value; }
		set { this._OnceDiamondLib.m_value = value; }
		}
		private EvalueInit _EquipDiamondLib = new EvalueInit();
		[ProtoMember(6, IsRequired = true, Name=@"EquipDiamondLib", DataFormat = DataFormat.TwosComplement)]
		public int EquipDiamondLib
		{
		get { return this._EquipDiamondLib.m_value; }
		set { this._EquipDiamondLib.m_value = value; }
		}
		private EvalueInit _CardDiamondLib = new EvalueInit();
		[ProtoMember(7, IsRequired = true, Name=@"CardDiamondLib", DataFormat = DataFormat.TwosComplement)]
		public int CardDiamondLib
		{
		get { return this._CardDiamondLib.m_value; }
		set { this._CardDiamondLib.m_value = value; }
		}
		/// <summary>
		/// MustbeLib1 to MustbeLib5 are five separate scalar fields numbered 8 to 12, not a
		/// repeated field, so each keeps its own tag and position.
		/// </summary>
		private EvalueInit _MustbeLib1 = new EvalueInit();
		[ProtoMember(8, IsRequired = true, Name=@"MustbeLib1", DataFormat = DataFormat.TwosComplement)]
		public int MustbeLib1
		{
		get { return this._MustbeLib1.m_value; }
		set { this._MustbeLib1.m_value = value; }
		}
		private EvalueInit _MustbeLib2 = new EvalueInit();
		[ProtoMember(9, IsRequired = true, Name=@"MustbeLib2", DataFormat = DataFormat.TwosComplement)]
		public int MustbeLib2
		{
		get { return this._MustbeLib2.m_value; }
		set { this._MustbeLib2.m_value = value; }
		}
		private EvalueInit _MustbeLib3 = new EvalueInit();
		[ProtoMember(10, IsRequired = true, Name=@"MustbeLib3", DataFormat = DataFormat.TwosComplement)]
		public int MustbeLib3
		{
		get { return this._MustbeLib3.m_value; }
		set { this._MustbeLib3.m_value = value; }
		}
		private EvalueInit _MustbeLib4 = new EvalueInit();
		[ProtoMember(11, IsRequired = true, Name=@"MustbeLib4", DataFormat = DataFormat.TwosComplement)]
		public int MustbeLib4
		{
		get { return this._MustbeLib4.m_value; }
		set { this._MustbeLib4.m_value = value; }
		}
		private EvalueInit _MustbeLib5 = new EvalueInit();
		[ProtoMember(12, IsRequired = true, Name=@"MustbeLib5", DataFormat = DataFormat.TwosComplement)]
		public int MustbeLib5
		{
		get { return this._MustbeLib5.m_value; }
		set { this._MustbeLib5.m_value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Same container pattern, holding Gamble records.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name=@"ResGambleList")]
	public class ResGambleList : global::ProtoBuf.IExtensible
	{
		public ResGambleList() {}
		
		/// <summary>
		/// Decoded Gamble entries are appended to this existing list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Gamble> _list = new global::System.Collections.Generic.List<Gamble>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public global::System.Collections.Generic.List<Gamble> list
		{
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Five required fields; ID (field 1) and id (field 4) are separate members that differ only in
	/// case, which C# allows, and each has its own wire name and number.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name=@"ActivityCondition")]
	public class ActivityCondition : global::ProtoBuf.IExtensible
	{
		public ActivityCondition() {}
		

		private EvalueInit _ID = new EvalueInit();
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
		get { return this._ID.m_value; }
		set { this._ID.m_value = value; }
		}
		private string _information;
		[ProtoMember(2, IsRequired = true, Name=@"information", DataFormat = DataFormat.Default)]
		public string information
		{
		get { return _information; }
		set { _information = value; }
		}
		/// <summary>
		/// The backing field is named _value; inside the setter, the keyword value is the assigned
		/// argument, not this property.
		/// </summary>
		private EvalueInit _value = new EvalueInit();
		[ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
		get { return this._value.m_value; }
		set { this._value.m_value = value; }
		}
		/// <summary>
		/// Independent of _ID; setting one never changes the other.
		/// </summary>
		private EvalueInit _id = new EvalueInit();
		[ProtoMember(4, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
		get { return this._id.m_value; }
		set { this._id.m_value = value; }
		}
		private EvalueInit _num = new EvalueInit();
		[ProtoMember(5, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
		get { return this._num.m_value; }
		set { this._num.m_value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Seventeen fields, including two repeated message lists (condition and item) among the scalar
	/// and string fields.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name=@"Activity")]
	public class Activity : global::ProtoBuf.IExtensible
	{
		public Activity() {}
		

		private EvalueInit _ID = new EvalueInit();
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
		get { return this._ID.m_value; }
		set { this._ID.m_value = value; }
		}
		private EvalueInit _maplevel = new EvalueInit();
		[ProtoMember(2, IsRequired = true, Name=@"maplevel", DataFormat = DataFormat.TwosComplement)]
		public int maplevel
		{
		get { return this._maplevel.m_value; }
		set { this._maplevel.m_value = value; }
		}
		private string _name;
		[ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
		get { return _name; }
		set { _name = value; }
		}
		private EvalueInit _levellimit = new EvalueInit();
		[ProtoMember(4, IsRequired = true, Name=@"levellimit", DataFormat = DataFormat.TwosComplement)]
		public int levellimit
		{
		get { return this._levellimit.m_value; }
		set { this._levellimit.m_value = value; }
		}
		private EvalueInit _CP = new EvalueInit();
		[ProtoMember(5, IsRequired = true, Name=@"CP", DataFormat = DataFormat.TwosComplement)]
		public int CP
		{
		get { return this._CP.m_value; }
		set { this._CP.m_value = value; }
		}
		/// <summary>
		/// timestart is kept as the raw string from the data; nothing in this class parses it.
		/// </summary>
		private string _timestart;
		[ProtoMember(6, IsRequired = true, Name=@"timestart", DataFormat = DataFormat.Default)]
		public string timestart
		{
		get { return _timestart; }
		set { _timestart = value; }
		}
		private EvalueInit _timelimit = new EvalueInit();
		[ProtoMember(7, IsRequired = true, Name=@"timelimit", DataFormat = DataFormat.TwosComplement)]
		public int timelimit
		{
		get { return this._timelimit.m_value; }
		set { this._timelimit.m_value = value; }
		}
		private EvalueInit _consume = new EvalueInit();
		[ProtoMember(8, IsRequired = true, Name=@"consume", DataFormat = DataFormat.TwosComplement)]
		public int consume
		{
		get { return this._consume.m_value; }
		set { this._consume.m_value = value; }
		}
		/// <summary>
		/// Repeated field 9 has no IsRequired flag; an empty list writes nothing, and decoding
		/// appends each ActivityCondition to this existing list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ActivityCondition> _condition = new global::System.Collections.Generic.List<ActivityCondition>();
		[ProtoMember(9, Name=@"condition", DataFormat = DataFormat.Default)]
		public global::System.Collections.Generic.List<ActivityCondition> condition
		{
			get { return _condition; }
		}
	
		private string _icon;
		[ProtoMember(10, IsRequired = true, Name=@"icon", DataFormat = DataFormat.Default)]
		public string icon
		{
		get { return _icon; }
		set { _icon = value; }
		}
		private string _mapinformation;
		[ProtoMember(11, IsRequired = true, Name=@"mapinformation", DataFormat = DataFormat.Default)]
		public string mapinformation
		{
		get { return _mapinformation; }
		set { _mapinformation = value; }
		}
		private string _mapname;
		[ProtoMember(12, IsRequired = true, Name=@"mapname", DataFormat = DataFormat.Default)]
		public string mapname
		{
		get { return _mapname; }
		set { _mapname = value; }
		}
		private EvalueInit _type = new EvalueInit();
		[ProtoMember(13, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
		get { return this._type.m_value; }
		set { this._type.m_value = value; }
		}
		private EvalueInit _batch = new EvalueInit();
		[ProtoMember(14, IsRequired = true, Name=@"batch", DataFormat = DataFormat.TwosComplement)]
		public int batch
		{
		get { return this._batch.m_value; }
		set { this._batch.m_value = value; }
		}
		private EvalueInit _monsterlevel = new EvalueInit();
		[ProtoMember(15, IsRequired = true, Name=@"monsterlevel", DataFormat = DataFormat.TwosComplement)]
		public int monsterlevel
		{
		get { return this._monsterlevel.m_value; }
		set { this._monsterlevel.m_value = value; }
		}
		/// <summary>
		/// Repeated Item messages under field 16, filled the same way by appending to the existing
		/// list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
		[ProtoMember(16, Name=@"item", DataFormat = DataFormat.Default)]
		public global::System.Collections.Generic.List<Item> item
		{
			get { return _item; }
		}
	
		/// <summary>
		/// Numbering continues at 17 after the item list; field numbers, not declaration order,
		/// identify each value on the wire.
		/// </summary>
		private EvalueInit _IDmainlandDifficulty = new EvalueInit();
		[ProtoMember(17, IsRequired = true, Name=@"IDmainlandDifficulty", DataFormat = DataFormat.TwosComplement)]
		public int IDmainlandDifficulty
		{
		get { return this._IDmainlandDifficulty.m_value; }
		set { this._IDmainlandDifficulty.m_value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Same container pattern, holding Activity records.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name=@"ResActivityList")]
	public class ResActivityList : global::ProtoBuf.IExtensible
	{
		public ResActivityList() {}
		
		/// <summary>
		/// Decoded Activity entries are appended here, each carrying its own condition and item
		/// lists.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Activity> _list = new global::System.Collections.Generic.List<Activity>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public global::System.Collections.Generic.List<Activity> list
		{
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A pair of ints serialized as two required fields, with equality and hashing defined over
	/// both values so two instances holding the same pair compare equal.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name=@"AvatarID")]
	public class AvatarID : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Used by protobuf-net when it decodes an AvatarID.
		/// </summary>
		public AvatarID() {}

        /// <summary>
        /// Maps ID_ to avatar and key_ to sex, in that order.
        /// </summary>
        public AvatarID(int ID_, int key_)
        {
            avatar = ID_;
            sex = key_;
        }

		/// <summary>
		/// Field initializers run before any constructor body, so the two-argument constructor's
		/// setters find this wrapper already created.
		/// </summary>
		private EvalueInit _avatar = new EvalueInit();
		[ProtoMember(1, IsRequired = true, Name=@"avatar", DataFormat = DataFormat.TwosComplement)]
		public int avatar
		{
		get { return this._avatar.m_value; }
		set { this._avatar.m_value = value; }
		}
		private EvalueInit _sex = new EvalueInit();
		[ProtoMember(2, IsRequired = true, Name=@"sex", DataFormat = DataFormat.TwosComplement)]
		public int sex
		{
		get { return this._sex.m_value; }
		set { this._sex.m_value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Combines both fields: avatar 12 and sex 1 give 12001. Different pairs can share a hash,
        /// such as (1, 0) and (0, 1000), which both give 1000, and Equals then tells them apart.
        /// Equal pairs always produce the same hash. Both fields have setters, so changing one on
        /// an instance already stored in a hash-based collection changes its hash and lookups will
        /// miss it.
        /// </summary>
        public override int GetHashCode()
        {
			return avatar * 1000 + sex;
        }

        /// <summary>
        /// Compares only avatar and sex; extension data is ignored. obj is dereferenced directly,
        /// so it must not be null.
        /// </summary>
        public bool Equals(AvatarID obj)
        {
			return obj.avatar == this.avatar && obj.sex == this.sex;
        }
		
        /// <summary>
        /// The class does not implement IEquatable&lt;AvatarID&gt;, so Dictionary and HashSet call
        /// this override, which gives them value equality that matches GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // The as-cast yields null for any object that is not an AvatarID, and that case
            // returns false.
            AvatarID o = obj as AvatarID;
            if (o == null)
                return false;
            // o has static type AvatarID, so this call binds to the typed overload above.
            return Equals(o);
        }
	}
}
