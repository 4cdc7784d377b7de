/*
 * Declares protobuf-net message contracts for several record tables and the containers that hold
 * them. Each record class keeps its integer values inside EvalueInit holders. It exposes them as
 * int properties whose getters and setters go through the holder's m_value, so protobuf-net works
 * on the properties rather than the private fields. Each *List class wraps repeated field 1 of
 * records in a getter-only list that protobuf-net fills in place while reading. Every class
 * implements IExtensible so that fields with numbers not declared here are kept, and AwardItemItem
 * also defines value equality on its id and num pair.
 */
using System;
using System.Collections.Generic;
using zenrelin;
using ProtoBuf;
using UnityEngine;
using Random = UnityEngine.Random;

namespace zenrelin
{
	/// <summary>
	/// ProtoContract Name is the message name, and each ProtoMember number identifies a field on
	/// the wire, so renumbering a member makes data written under the old number land in the wrong
	/// property or in the extension store.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPhalanx")]
	public class ResPhalanx : IExtensible
	{
		/// <summary>
		/// Strings are held directly rather than in a holder and stay null until they are set or
		/// read from a message.
		/// </summary>
		private string _name;
		private string _orderList;
		/// <summary>
		/// Receives fields met during deserialization whose numbers match no ProtoMember in this
		/// class; it is created on demand through GetExtensionObject.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Every holder is created with the instance, so the int properties can read and write
		/// m_value before any message has been loaded.
		/// </summary>
		private EvalueInit _ID = new EvalueInit();
		private EvalueInit _place_count = new EvalueInit();
		private EvalueInit _need_space_level = new EvalueInit();
		private EvalueInit _costid = new EvalueInit();
		private EvalueInit _costnum = new EvalueInit();
		/// <summary>
		/// Backing list that protobuf-net appends to while reading field 7; it is readonly, so the
		/// same list object stays attached for the record's whole lifetime.
		/// </summary>
		private readonly List<int> _attr = new List<int>();
		/// <summary>
		/// Starts empty and is replaced by one built from _attr the first time attr is read after
		/// _attr has items.
		/// </summary>
		private EvalueListInt _attrEvalue = new EvalueListInt();
		private EvalueInit _combat = new EvalueInit();
		

		
		
		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it holds 0. TwosComplement
		/// encodes it as a plain varint, so a negative value costs ten bytes on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"place_count", DataFormat = DataFormat.TwosComplement)]
		public int place_count
		{
			get { return _place_count.m_value; }
			set { _place_count.m_value = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"need_space_level", DataFormat = DataFormat.TwosComplement)]
		public int need_space_level
		{
			get { return _need_space_level.m_value; }
			set { _need_space_level.m_value = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"costid", DataFormat = DataFormat.TwosComplement)]
		public int costid
		{
			get { return _costid.m_value; }
			set { _costid.m_value = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"costnum", DataFormat = DataFormat.TwosComplement)]
		public int costnum
		{
			get { return _costnum.m_value; }
			set { _costnum.m_value = value; }
		}

		/// <summary>
		/// Repeated field with no setter, so protobuf-net calls this getter and adds each decoded
		/// value to the list it returns; because it is not IsRequired, an empty list writes
		/// nothing.
		/// </summary>
		[ProtoMember(7, Name = @"attr", DataFormat = DataFormat.TwosComplement)]
		public List<int> attr
		{
			get
			{
				// While _attr is empty, the raw list itself is returned, which is the list
				// protobuf-net fills during deserialization; any caller reading an empty record
				// also gets _attr back.
				if(_attr.Count == 0)
					return _attr;

				// Once _attr has items, a read finding _attrEvalue's list empty builds _attrEvalue
				// from _attr. Later reads return _attrEvalue.m_value for as long as that list is
				// non-empty. For example, after [3, 5] is decoded, the first get builds the holder
				// and the next gets skip this branch.
				if(_attrEvalue.m_value.Count == 0)
					_attrEvalue = new EvalueListInt(_attr);
				return _attrEvalue.m_value;
			}
		}

		[ProtoMember(8, IsRequired = true, Name = @"combat", DataFormat = DataFormat.TwosComplement)]
		public int combat
		{
			get { return _combat.m_value; }
			set { _combat.m_value = value; }
		}

		/// <summary>
		/// orderList is stored and serialized as one string; nothing in this class splits or parses
		/// it.
		/// </summary>
		[ProtoMember(9, IsRequired = true, Name = @"orderList", DataFormat = DataFormat.Default)]
		public string orderList
		{
			get { return _orderList; }
			set { _orderList = value; }
		}

		/// <summary>
		/// Explicit IExtensible member called by protobuf-net. With createIfMissing true it creates
		/// the holder and stores it through the ref into extensionObject; with false it returns
		/// whatever is there, which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Container with a single repeated field 1 of ResPhalanx, so one instance carries the whole
	/// table.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPhalanxList")]
	public class ResPhalanxList : IExtensible
	{
		private IExtension extensionObject;

		/// <summary>
		/// Readonly and getter-only, so both callers and protobuf-net add to this one instance;
		/// merging a second message into an existing object appends to the entries already present.
		/// </summary>
		private readonly List<ResPhalanx> _list = new List<ResPhalanx>();
		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<ResPhalanx> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Record with six required ints plus the repeated addexp, all numbered 1 to 7 in declaration
	/// order.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPhalanxSpace")]
	public class ResPhalanxSpace : IExtensible
	{
		private IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit();
		private EvalueInit _prop = new EvalueInit();
		private EvalueInit _cost = new EvalueInit();
		private EvalueInit _phalanx_level = new EvalueInit();
		private EvalueInit _addition = new EvalueInit();
		private EvalueInit _need_exp = new EvalueInit();
		private readonly List<int> _addexp = new List<int>();
		/// <summary>
		/// Holder for addexp, rebuilt from _addexp only while its own list is empty, following the
		/// same scheme as ResPhalanx.attr.
		/// </summary>
		private EvalueListInt _addexpEvalue = new EvalueListInt();

		
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"prop", DataFormat = DataFormat.TwosComplement)]
		public int prop
		{
			get { return _prop.m_value; }
			set { _prop.m_value = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"cost", DataFormat = DataFormat.TwosComplement)]
		public int cost
		{
			get { return _cost.m_value; }
			set { _cost.m_value = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"phalanx_level", DataFormat = DataFormat.TwosComplement)]
		public int phalanx_level
		{
			get { return _phalanx_level.m_value; }
			set { _phalanx_level.m_value = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"addition", DataFormat = DataFormat.TwosComplement)]
		public int addition
		{
			get { return _addition.m_value; }
			set { _addition.m_value = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"need_exp", DataFormat = DataFormat.TwosComplement)]
		public int need_exp
		{
			get { return _need_exp.m_value; }
			set { _need_exp.m_value = value; }
		}

		/// <summary>
		/// Field 7 is optional and repeated; protobuf-net fills it through this getter, since there
		/// is no setter.
		/// </summary>
		[ProtoMember(7, Name = @"addexp", DataFormat = DataFormat.TwosComplement)]
		public List<int> addexp
		{
			get
			{
				// An empty _addexp is handed out as is, which keeps deserialization adding to the
				// backing list rather than to the holder.
				if(_addexp.Count == 0)
					return _addexp;

				// The first read after values arrive builds _addexpEvalue from _addexp; from then
				// on reads return the holder's list instead of _addexp.
				if(_addexpEvalue.m_value.Count == 0)
					_addexpEvalue = new EvalueListInt(_addexp);
				return _addexpEvalue.m_value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Container for the ResPhalanxSpace table as repeated field 1.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPhalanxSpaceList")]
	public class ResPhalanxSpaceList : IExtensible
	{
		private IExtension extensionObject;

		private readonly List<ResPhalanxSpace> _list = new List<ResPhalanxSpace>();
		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<ResPhalanxSpace> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Record holding two counts, a repeated buff and a combat value, with the name kept as a plain
	/// string.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPhalanxSuits")]
	public class ResPhalanxSuits : IExtensible
	{
		private string _name;
		private IExtension extensionObject;

		private EvalueInit _ID = new EvalueInit();
		private EvalueInit _card_level = new EvalueInit();
		private EvalueInit _card_count = new EvalueInit();
		private readonly List<int> _buff = new List<int>();
		/// <summary>
		/// Built lazily from _buff by the buff getter, in the same way attr and addexp are built.
		/// </summary>
		private EvalueListInt _buffEvalue = new EvalueListInt();
		private EvalueInit _combat = new EvalueInit();
		

		
		
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"card_level", DataFormat = DataFormat.TwosComplement)]
		public int card_level
		{
			get { return _card_level.m_value; }
			set { _card_level.m_value = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"card_count", DataFormat = DataFormat.TwosComplement)]
		public int card_count
		{
			get { return _card_count.m_value; }
			set { _card_count.m_value = value; }
		}

		/// <summary>
		/// buff sits at field 5 between required ints, so the numbering here differs from
		/// ResPhalanx, where the list is at field 7.
		/// </summary>
		[ProtoMember(5, Name = @"buff", DataFormat = DataFormat.TwosComplement)]
		public List<int> buff
		{
			get
			{
				// Returning _buff while it is empty lets protobuf-net append decoded values to it.
				if(_buff.Count == 0)
					return _buff;

				// Conversion happens once, on the first read with data; if the holder's list later
				// becomes empty, the next read builds it again from _buff.
				if(_buffEvalue.m_value.Count == 0)
					_buffEvalue = new EvalueListInt(_buff);
				return _buffEvalue.m_value;
			}
		}

		[ProtoMember(6, IsRequired = true, Name = @"combat", DataFormat = DataFormat.TwosComplement)]
		public int combat
		{
			get { return _combat.m_value; }
			set { _combat.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// Container for ResPhalanxSuits records as repeated field 1.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPhalanxSuitsList")]
	public class ResPhalanxSuitsList : IExtensible
	{
		private IExtension extensionObject;

		private readonly List<ResPhalanxSuits> _list = new List<ResPhalanxSuits>();
		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<ResPhalanxSuits> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Record with three required ints and a required name; it has no list members, so no lazy
	/// holder logic is involved.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPhalanxBeast")]
	public class ResPhalanxBeast : IExtensible
	{
		private string _name;
		private IExtension extensionObject;

		private EvalueInit _ID = new EvalueInit();
		private EvalueInit _front = new EvalueInit();
		private EvalueInit _back = new EvalueInit();
		private EvalueInit _keep = new EvalueInit();
		

		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"front", DataFormat = DataFormat.TwosComplement)]
		public int front
		{
			get { return _front.m_value; }
			set { _front.m_value = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"back", DataFormat = DataFormat.TwosComplement)]
		public int back
		{
			get { return _back.m_value; }
			set { _back.m_value = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"keep", DataFormat = DataFormat.TwosComplement)]
		public int keep
		{
			get { return _keep.m_value; }
			set { _keep.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Container for ResPhalanxBeast records as repeated field 1.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPhalanxBeastList")]
	public class ResPhalanxBeastList : IExtensible
	{
		private IExtension extensionObject;

		private readonly List<ResPhalanxBeast> _list = new List<ResPhalanxBeast>();
		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<ResPhalanxBeast> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Container whose field 1 repeats ResHuanJingAward messages; it uses the same getter-only list
	/// pattern as the other containers.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResHuanJingAwardList")]
	public class ResHuanJingAwardList : IExtensible
	{
		private IExtension extensionObject;

		private readonly List<ResHuanJingAward> _list = new List<ResHuanJingAward>();
		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<ResHuanJingAward> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Record of nine required ints, numbered 1 to 9 in declaration order; all of them are written
	/// on every serialization, including zeros.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResHuanJing")]
	public class ResHuanJing : IExtensible
	{
		private IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit();
		private EvalueInit _bossnum = new EvalueInit();
		private EvalueInit _jynum = new EvalueInit();
		private EvalueInit _monsternum = new EvalueInit();
		private EvalueInit _monster1ID = new EvalueInit();
		private EvalueInit _monster2ID = new EvalueInit();
		private EvalueInit _monster3ID = new EvalueInit();
		private EvalueInit _specialratio = new EvalueInit();
		private EvalueInit _batchID = new EvalueInit();
		
		
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"bossnum", DataFormat = DataFormat.TwosComplement)]
		public int bossnum
		{
			get { return _bossnum.m_value; }
			set { _bossnum.m_value = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"jynum", DataFormat = DataFormat.TwosComplement)]
		public int jynum
		{
			get { return _jynum.m_value; }
			set { _jynum.m_value = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"monsternum", DataFormat = DataFormat.TwosComplement)]
		public int monsternum
		{
			get { return _monsternum.m_value; }
			set { _monsternum.m_value = value; }
		}

		/// <summary>
		/// The three monster ID fields are separate scalar members rather than a repeated list, so
		/// each keeps its own field number 5, 6 or 7.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"monster1ID", DataFormat = DataFormat.TwosComplement)]
		public int monster1ID
		{
			get { return _monster1ID.m_value; }
			set { _monster1ID.m_value = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"monster2ID", DataFormat = DataFormat.TwosComplement)]
		public int monster2ID
		{
			get { return _monster2ID.m_value; }
			set { _monster2ID.m_value = value; }
		}

		[ProtoMember(7, IsRequired = true, Name = @"monster3ID", DataFormat = DataFormat.TwosComplement)]
		public int monster3ID
		{
			get { return _monster3ID.m_value; }
			set { _monster3ID.m_value = value; }
		}

		[ProtoMember(8, IsRequired = true, Name = @"specialratio", DataFormat = DataFormat.TwosComplement)]
		public int specialratio
		{
			get { return _specialratio.m_value; }
			set { _specialratio.m_value = value; }
		}

		[ProtoMember(9, IsRequired = true, Name = @"batchID", DataFormat = DataFormat.TwosComplement)]
		public int batchID
		{
			get { return _batchID.m_value; }
			set { _batchID.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Container for ResHuanJing records as repeated field 1.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResHuanJingList")]
	public class ResHuanJingList : IExtensible
	{
		private IExtension extensionObject;

		private readonly List<ResHuanJing> _list = new List<ResHuanJing>();
		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<ResHuanJing> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Record that mixes required ints with a repeated list of Item messages at field 4.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResHuanJingArenaPrize")]
	public class ResHuanJingArenaPrize : IExtensible
	{
		private IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit();
		private EvalueInit _Dungeonlevel = new EvalueInit();
		private EvalueInit _score = new EvalueInit();
		/// <summary>
		/// Item list is kept raw, with no EvalueListInt holder; protobuf-net adds decoded Item
		/// messages to it directly.
		/// </summary>
		private readonly List<Item> _prizeitem = new List<Item>();
		private EvalueInit _mailID = new EvalueInit();
		

		
		
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"Dungeonlevel", DataFormat = DataFormat.TwosComplement)]
		public int Dungeonlevel
		{
			get { return _Dungeonlevel.m_value; }
			set { _Dungeonlevel.m_value = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score.m_value; }
			set { _score.m_value = value; }
		}

		/// <summary>
		/// Uses DataFormat.Default because the elements are nested messages, not integers.
		/// </summary>
		[ProtoMember(4, Name = @"prizeitem", DataFormat = DataFormat.Default)]
		public List<Item> prizeitem
		{
			get { return _prizeitem; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"mailID", DataFormat = DataFormat.TwosComplement)]
		public int mailID
		{
			get { return _mailID.m_value; }
			set { _mailID.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Container for ResHuanJingArenaPrize records as repeated field 1.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResHuanJingArenaPrizeList")]
	public class ResHuanJingArenaPrizeList : IExtensible
	{
		private IExtension extensionObject;

		private readonly List<ResHuanJingArenaPrize> _list = new List<ResHuanJingArenaPrize>();
		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<ResHuanJingArenaPrize> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Small message used as the composite key of Arenaprize4, made of a type and a level.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Arenaprize4ID")]
	public class Arenaprize4ID : IExtensible
	{
		private IExtension extensionObject;
		private EvalueInit _type = new EvalueInit();
		private EvalueInit _level = new EvalueInit();
		
		[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type.m_value; }
			set { _type.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level.m_value; }
			set { _level.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// One reward entry of Arenaprize4, made of three required ints.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Arenaprize4Item")]
	public class Arenaprize4Item : IExtensible
	{
		private IExtension extensionObject;
		private EvalueInit _efficient = new EvalueInit();
		private EvalueInit _id = new EvalueInit();
		private EvalueInit _num = new EvalueInit();
		
		[ProtoMember(1, IsRequired = true, Name = @"efficient", DataFormat = DataFormat.TwosComplement)]
		public int efficient
		{
			get { return _efficient.m_value; }
			set { _efficient.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num.m_value; }
			set { _num.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Record keyed by a nested Arenaprize4ID, with separate repeated reward lists for the win and
	/// lose cases.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Arenaprize4")]
	public class Arenaprize4 : IExtensible
	{
		/// <summary>
		/// Unlike the int members, this is not created with the instance; it stays null until it is
		/// assigned or read from field 1.
		/// </summary>
		private Arenaprize4ID _ID;
		private IExtension extensionObject;
		private readonly List<Arenaprize4Item> _winitem = new List<Arenaprize4Item>();
		private readonly List<Arenaprize4Item> _loseitem = new List<Arenaprize4Item>();

		/// <summary>
		/// IsRequired on a nested message makes protobuf-net expect ID to be present when writing,
		/// so it must be assigned before the record is serialized.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
		public Arenaprize4ID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		[ProtoMember(2, Name = @"winitem", DataFormat = DataFormat.Default)]
		public List<Arenaprize4Item> winitem
		{
			get { return _winitem; }
		}

		[ProtoMember(3, Name = @"loseitem", DataFormat = DataFormat.Default)]
		public List<Arenaprize4Item> loseitem
		{
			get { return _loseitem; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Container for Arenaprize4 records as repeated field 1.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResArenaprize4List")]
	public class ResArenaprize4List : IExtensible
	{
		private IExtension extensionObject;

		private readonly List<Arenaprize4> _list = new List<Arenaprize4>();
		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<Arenaprize4> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Reward pair of id and num that, unlike the other records, defines equality and hashing so it
	/// can serve as a dictionary key or set element.
	/// </summary>
	[Serializable, ProtoContract(Name = @"AwardItemItem")]
	public class AwardItemItem : IExtensible
	{
		private IExtension extensionObject;
		private EvalueInit _id = new EvalueInit();
		private EvalueInit _num = new EvalueInit();

		/// <summary>
		/// Parameterless constructor kept alongside the two-argument one, because declaring any
		/// constructor removes the implicit one, and protobuf-net needs a parameterless constructor
		/// to create instances while reading.
		/// </summary>
		public AwardItemItem()
		{
		}
		
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num.m_value; }
			set { _num.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		/// <summary>
		/// Sets both values through the properties, so they land in the EvalueInit holders.
		/// </summary>
		public AwardItemItem(int attr_id, int attr_num)
		{
			id = attr_id;
			num = attr_num;
		}

		/// <summary>
		/// Hash derived only from id and num, the same two members Equals compares, so equal items
		/// always hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			// For example, id 5 and num 20 gives 5020. Distinct pairs can share a value, such as
			// id 1 with num 1000 and id 2 with num 0, which both give 2000; Equals then tells them
			// apart.
			return id * 1000 + num;
		}

		/// <summary>
		/// Typed overload that dereferences obj without a null check, so callers must pass a
		/// non-null item; the object overload below filters null first.
		/// </summary>
		public bool Equals(AwardItemItem obj)
		{
			return obj.id == id && obj.num == num;
		}

		/// <summary>
		/// Override used by collections and object comparisons, returning false for null and for
		/// objects of any other type before comparing values.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;

			// The as cast yields null for non-AwardItemItem arguments, and that null is what the
			// following check rejects.
			AwardItemItem p = obj as AwardItemItem;
			if (p == null) 
				return false;

			// Delegates to the typed overload, so both paths compare the same id and num fields.
			return Equals(p);
		}
	}
}
