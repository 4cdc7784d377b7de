/*
 * Defines protobuf-net message types for data tables. Each "List" class wraps one repeated field
 * of row objects, and each row class maps numbered wire tags to properties. Integer values live
 * inside EvalueInit instances and are read and written through their m_value, so the properties
 * expose plain ints while storage stays wrapped. Repeated fields are get-only properties that
 * return lists created at construction, and the serializer fills those lists in place.
 * NewPassiveSkillDescID and SkillPointAwardID override equality and hashing so they can serve as
 * lookup keys for the rows that embed them.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
	/// <summary>
	/// Wraps one repeated field of ResPetShuxing rows under tag 1. It is the element type of
	/// ResPetEquiptaozhuang.equipSuit, so each suit entry carries its own list of rows.
	/// </summary>
	[ProtoContract(Name="ResPetShuxingList")]
	[System.Serializable]
	public class ResPetShuxingList : IExtensible
	{
		/// <summary>
		/// The list is readonly and exposed only through a getter, so the instance never changes.
		/// protobuf-net adds decoded elements to this same list, and callers must clear or add to
		/// it rather than replace it.
		/// </summary>
		private readonly List<ResPetShuxing> _shuxing = new List<ResPetShuxing>();

		/// <summary>
		/// Holds fields that the contract does not declare. It stays null until GetExtensionObject
		/// is called with createIfMissing set.
		/// </summary>
		private IExtension extensionObject;

		[ProtoMember(1, Name="shuxing", DataFormat=DataFormat.Default)]
		public List<ResPetShuxing> shuxing
		{
			get
			{
				return _shuxing;
			}
		}

		/// <summary>
		/// Explicit interface implementation, so it can only be reached through an IExtensible
		/// reference. Passing the field by ref lets the helper store a newly created extension back
		/// into this instance.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// One row with tags 1 to 9. Tags 1-4 and 7-9 are marked required, while equipSuit and equipID
	/// are repeated and may be empty.
	/// </summary>
	[ProtoContract(Name="ResPetEquiptaozhuang")]
	[System.Serializable]
	public class ResPetEquiptaozhuang : IExtensible
	{
		/// <summary>
		/// Each int property keeps its value in an EvalueInit's m_value rather than in a plain
		/// field. The wrapper is created here and never reassigned, so the getters and setters
		/// always have an instance to use.
		/// </summary>
		private EvalueInit _ID = new EvalueInit();

		private EvalueInit _type = new EvalueInit();

		private readonly List<ResPetShuxingList> _equipSuit = new List<ResPetShuxingList>();

		/// <summary>
		/// Raw list that the serializer fills through the equipID getter while the list is still
		/// empty.
		/// </summary>
		private readonly List<int> _equipID = new List<int>();

		/// <summary>
		/// Second holder that the equipID getter switches to once _equipID has items. The getter
		/// treats an empty m_value as "not yet built".
		/// </summary>
		private EvalueListInt _equipIDEvalue = new EvalueListInt();

		private string _name;

		private string _describe;

		private string _fxname;

		private EvalueInit _fxpos = new EvalueInit();

		private string _fxboneName;

		private IExtension extensionObject;

		/// <summary>
		/// Required members are written even when they hold the default value. TwosComplement
		/// encodes them as plain varints, so a negative number takes the full ten bytes on the
		/// wire.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.TwosComplement)]
		public int ID
		{
			get
			{
				return _ID.m_value;
			}
			set
			{
				_ID.m_value = value;
			}
		}

		[ProtoMember(2, IsRequired=true, Name="name", DataFormat=DataFormat.Default)]
		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		[ProtoMember(3, IsRequired=true, Name="describe", DataFormat=DataFormat.Default)]
		public string describe
		{
			get
			{
				return _describe;
			}
			set
			{
				_describe = value;
			}
		}

		[ProtoMember(4, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return _type.m_value;
			}
			set
			{
				_type.m_value = value;
			}
		}

		/// <summary>
		/// Get-only property. The serializer appends nested ResPetShuxingList messages to the
		/// existing list, and an empty list writes nothing.
		/// </summary>
		[ProtoMember(5, Name="equipSuit", DataFormat=DataFormat.Default)]
		public List<ResPetShuxingList> equipSuit
		{
			get
			{
				return _equipSuit;
			}
		}

		[ProtoMember(6, Name="equipID", DataFormat=DataFormat.TwosComplement)]
		public List<int> equipID
		{
			get
			{
				// While no ids are stored, the getter returns the raw list itself, which is how
				// the serializer's additions land in _equipID.
				if (_equipID.Count == 0)
				{
					return _equipID;
				}
				// The first read after ids exist builds the EvalueListInt from _equipID. Later
				// reads reuse it as long as its list is not empty.
				if (_equipIDEvalue.m_value.Count == 0)
				{
					_equipIDEvalue = new EvalueListInt(_equipID);
				}
				// From here on, callers get the wrapper's list instead of _equipID, so anything
				// added through the property goes to the list held in _equipIDEvalue.
				return _equipIDEvalue.m_value;
			}
		}

		[ProtoMember(7, IsRequired=true, Name="fxname", DataFormat=DataFormat.Default)]
		public string fxname
		{
			get
			{
				return _fxname;
			}
			set
			{
				_fxname = value;
			}
		}

		[ProtoMember(8, IsRequired=true, Name="fxpos", DataFormat=DataFormat.TwosComplement)]
		public int fxpos
		{
			get
			{
				return _fxpos.m_value;
			}
			set
			{
				_fxpos.m_value = value;
			}
		}

		[ProtoMember(9, IsRequired=true, Name="fxboneName", DataFormat=DataFormat.Default)]
		public string fxboneName
		{
			get
			{
				return _fxboneName;
			}
			set
			{
				_fxboneName = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Top-level container of ResPetEquiptaozhuang rows under tag 1. Rows keep the order they had
	/// in the stream.
	/// </summary>
	[ProtoContract(Name="ResPetEquiptaozhuangList")]
	[System.Serializable]
	public class ResPetEquiptaozhuangList : IExtensible
	{
		private readonly List<ResPetEquiptaozhuang> _list = new List<ResPetEquiptaozhuang>();

		private IExtension extensionObject;

		[ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
		public List<ResPetEquiptaozhuang> list
		{
			get
			{
				return _list;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Pair of required ints, id and num, used as the elements of Compose.cost. It has the same
	/// wire shape as SkillStepUpCost but its own contract name.
	/// </summary>
	[ProtoContract(Name="ComposeCost")]
	[System.Serializable]
	public class ComposeCost : IExtensible
	{
		private EvalueInit _id = new EvalueInit();

		private EvalueInit _num = new EvalueInit();

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				return _id.m_value;
			}
			set
			{
				_id.m_value = value;
			}
		}

		[ProtoMember(2, IsRequired=true, Name="num", DataFormat=DataFormat.TwosComplement)]
		public int num
		{
			get
			{
				return _num.m_value;
			}
			set
			{
				_num.m_value = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Row with a required ID, a repeated cost list and three required ints. It is the element type
	/// of both ResComposeList and ResComposeFuWenList.
	/// </summary>
	[ProtoContract(Name="Compose")]
	[System.Serializable]
	public class Compose : IExtensible
	{
		private EvalueInit _ID = new EvalueInit();

		private readonly List<ComposeCost> _cost = new List<ComposeCost>();

		private EvalueInit _debris = new EvalueInit();

		private EvalueInit _isSnatch = new EvalueInit();

		private EvalueInit _isopen = new EvalueInit();

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.TwosComplement)]
		public int ID
		{
			get
			{
				return _ID.m_value;
			}
			set
			{
				_ID.m_value = value;
			}
		}

		/// <summary>
		/// Repeated field of nested ComposeCost messages. It is filled in place and stays empty
		/// when a row lists no costs.
		/// </summary>
		[ProtoMember(2, Name="cost", DataFormat=DataFormat.Default)]
		public List<ComposeCost> cost
		{
			get
			{
				return _cost;
			}
		}

		[ProtoMember(3, IsRequired=true, Name="debris", DataFormat=DataFormat.TwosComplement)]
		public int debris
		{
			get
			{
				return _debris.m_value;
			}
			set
			{
				_debris.m_value = value;
			}
		}

		[ProtoMember(4, IsRequired=true, Name="isSnatch", DataFormat=DataFormat.TwosComplement)]
		public int isSnatch
		{
			get
			{
				return _isSnatch.m_value;
			}
			set
			{
				_isSnatch.m_value = value;
			}
		}

		[ProtoMember(5, IsRequired=true, Name="isopen", DataFormat=DataFormat.TwosComplement)]
		public int isopen
		{
			get
			{
				return _isopen.m_value;
			}
			set
			{
				_isopen.m_value = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Container for Compose rows under tag 1.
	/// </summary>
	[ProtoContract(Name="ResComposeList")]
	[System.Serializable]
	public class ResComposeList : IExtensible
	{
		private readonly List<Compose> _list = new List<Compose>();

		private IExtension extensionObject;

		[ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
		public List<Compose> list
		{
			get
			{
				return _list;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Same layout as ResComposeList. The contract name is not written to the wire, so a stream
	/// written as one type can be read as the other, since both put a list of Compose at tag 1.
	/// </summary>
	[ProtoContract(Name="ResComposeFuWenList")]
	[System.Serializable]
	public class ResComposeFuWenList : IExtensible
	{
		private readonly List<Compose> _list = new List<Compose>();

		private IExtension extensionObject;

		[ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
		public List<Compose> list
		{
			get
			{
				return _list;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Row of three required ints at tags 1 to 3, collected by ResCopydropList.
	/// </summary>
	[ProtoContract(Name="CopyItem")]
	[System.Serializable]
	public class CopyItem : IExtensible
	{
		private EvalueInit _ID = new EvalueInit();

		private EvalueInit _cost = new EvalueInit();

		private EvalueInit _valueDrop = new EvalueInit();

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.TwosComplement)]
		public int ID
		{
			get
			{
				return _ID.m_value;
			}
			set
			{
				_ID.m_value = value;
			}
		}

		[ProtoMember(2, IsRequired=true, Name="cost", DataFormat=DataFormat.TwosComplement)]
		public int cost
		{
			get
			{
				return _cost.m_value;
			}
			set
			{
				_cost.m_value = value;
			}
		}

		[ProtoMember(3, IsRequired=true, Name="valueDrop", DataFormat=DataFormat.TwosComplement)]
		public int valueDrop
		{
			get
			{
				return _valueDrop.m_value;
			}
			set
			{
				_valueDrop.m_value = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Container of CopyItem rows under tag 1, filled in place during deserialization.
	/// </summary>
	[ProtoContract(Name="ResCopydropList")]
	[System.Serializable]
	public class ResCopydropList : IExtensible
	{
		private readonly List<CopyItem> _list = new List<CopyItem>();

		private IExtension extensionObject;

		[ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
		public List<CopyItem> list
		{
			get
			{
				return _list;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Element of NewPassiveSkillDesc.Item. It is laid out like ComposeCost, so the two encode
	/// identically.
	/// </summary>
	[ProtoContract(Name="SkillStepUpCost")]
	[System.Serializable]
	public class SkillStepUpCost : IExtensible
	{
		private EvalueInit _id = new EvalueInit();

		private EvalueInit _num = new EvalueInit();

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				return _id.m_value;
			}
			set
			{
				_id.m_value = value;
			}
		}

		[ProtoMember(2, IsRequired=true, Name="num", DataFormat=DataFormat.TwosComplement)]
		public int num
		{
			get
			{
				return _num.m_value;
			}
			set
			{
				_num.m_value = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Composite key made of id, key and Level, embedded as the required ID message of
	/// NewPassiveSkillDesc. The value equality defined below lets two separately decoded instances
	/// match as the same key.
	/// </summary>
	[ProtoContract(Name="NewPassiveSkillDescID")]
	[System.Serializable]
	public class NewPassiveSkillDescID : IExtensible
	{
		private EvalueInit _id = new EvalueInit();

		private EvalueInit _key = new EvalueInit();

		private EvalueInit _Level = new EvalueInit();

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				return _id.m_value;
			}
			set
			{
				_id.m_value = value;
			}
		}

		[ProtoMember(2, IsRequired=true, Name="key", DataFormat=DataFormat.TwosComplement)]
		public int key
		{
			get
			{
				return _key.m_value;
			}
			set
			{
				_key.m_value = value;
			}
		}

		[ProtoMember(3, IsRequired=true, Name="Level", DataFormat=DataFormat.TwosComplement)]
		public int Level
		{
			get
			{
				return _Level.m_value;
			}
			set
			{
				_Level.m_value = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Parameterless constructor for creating an instance before its members are set, as
		/// deserialization does.
		/// </summary>
		public NewPassiveSkillDescID()
		{
		}

		/// <summary>
		/// Assigns through the properties, so each value lands in its EvalueInit wrapper.
		/// </summary>
		public NewPassiveSkillDescID(int ID_, int key_, int level_)
		{
			id = ID_;
			key = key_;
			Level = level_;
		}

		/// <summary>
		/// Packs the three fields into one int. For example, id 5, key 2 and Level 3 give 5000 +
		/// 200 + 3 = 5203. Values wider than their digit slot overlap: (1, 0, 100) and (1, 1, 0)
		/// both give 1100. That costs only a bucket collision, because Equals compares every field.
		/// The hash depends on settable properties, so a key must not be changed while it sits in a
		/// dictionary or set.
		/// </summary>
		public override int GetHashCode()
		{
			return id * 1000 + key * 100 + Level;
		}

		/// <summary>
		/// Field-by-field comparison used by the object overload. Equal fields always produce equal
		/// hash codes, so it agrees with GetHashCode.
		/// </summary>
		public bool Equals(NewPassiveSkillDescID obj)
		{
			return obj.id == id && obj.key == key && obj.Level == Level;
		}

		/// <summary>
		/// Returns false for null and for objects of any other type, then delegates to the typed
		/// overload.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			NewPassiveSkillDescID newPassiveSkillDescID = obj as NewPassiveSkillDescID;
			if (newPassiveSkillDescID == null)
			{
				return false;
			}
			return Equals(newPassiveSkillDescID);
		}
	}
	/// <summary>
	/// Row keyed by a nested NewPassiveSkillDescID, with a repeated list of SkillStepUpCost items
	/// plus required int and string values.
	/// </summary>
	[ProtoContract(Name="NewPassiveSkillDesc")]
	[System.Serializable]
	public class NewPassiveSkillDesc : IExtensible
	{
		/// <summary>
		/// No initializer, so ID is null until it is assigned or read from the stream. Code that
		/// keys rows by ID needs it set first.
		/// </summary>
		private NewPassiveSkillDescID _ID;

		private EvalueInit _Levellocked = new EvalueInit();

		private string _Name;

		private string _Describes;

		private EvalueInit _Score = new EvalueInit();

		private EvalueInit _Money = new EvalueInit();

		private EvalueInit _Points = new EvalueInit();

		private readonly List<SkillStepUpCost> _Item = new List<SkillStepUpCost>();

		private EvalueInit _BaseDamage = new EvalueInit();

		private EvalueInit _AddDamage = new EvalueInit();

		private EvalueInit _AddDamageInc = new EvalueInit();

		private IExtension extensionObject;

		/// <summary>
		/// Nested message. DataFormat.Default writes it as a length-prefixed sub-message holding
		/// the three key fields.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.Default)]
		public NewPassiveSkillDescID ID
		{
			get
			{
				return _ID;
			}
			set
			{
				_ID = value;
			}
		}

		[ProtoMember(2, IsRequired=true, Name="Levellocked", DataFormat=DataFormat.TwosComplement)]
		public int Levellocked
		{
			get
			{
				return _Levellocked.m_value;
			}
			set
			{
				_Levellocked.m_value = value;
			}
		}

		[ProtoMember(3, IsRequired=true, Name="Name", DataFormat=DataFormat.Default)]
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		[ProtoMember(4, IsRequired=true, Name="Describes", DataFormat=DataFormat.Default)]
		public string Describes
		{
			get
			{
				return _Describes;
			}
			set
			{
				_Describes = value;
			}
		}

		[ProtoMember(5, IsRequired=true, Name="Score", DataFormat=DataFormat.TwosComplement)]
		public int Score
		{
			get
			{
				return _Score.m_value;
			}
			set
			{
				_Score.m_value = value;
			}
		}

		[ProtoMember(6, IsRequired=true, Name="Money", DataFormat=DataFormat.TwosComplement)]
		public int Money
		{
			get
			{
				return _Money.m_value;
			}
			set
			{
				_Money.m_value = value;
			}
		}

		[ProtoMember(7, IsRequired=true, Name="Points", DataFormat=DataFormat.TwosComplement)]
		public int Points
		{
			get
			{
				return _Points.m_value;
			}
			set
			{
				_Points.m_value = value;
			}
		}

		/// <summary>
		/// Get-only list of SkillStepUpCost entries, filled in place and empty when the row has
		/// none.
		/// </summary>
		[ProtoMember(8, Name="Item", DataFormat=DataFormat.Default)]
		public List<SkillStepUpCost> Item
		{
			get
			{
				return _Item;
			}
		}

		[ProtoMember(9, IsRequired=true, Name="BaseDamage", DataFormat=DataFormat.TwosComplement)]
		public int BaseDamage
		{
			get
			{
				return _BaseDamage.m_value;
			}
			set
			{
				_BaseDamage.m_value = value;
			}
		}

		[ProtoMember(10, IsRequired=true, Name="AddDamage", DataFormat=DataFormat.TwosComplement)]
		public int AddDamage
		{
			get
			{
				return _AddDamage.m_value;
			}
			set
			{
				_AddDamage.m_value = value;
			}
		}

		[ProtoMember(11, IsRequired=true, Name="AddDamageInc", DataFormat=DataFormat.TwosComplement)]
		public int AddDamageInc
		{
			get
			{
				return _AddDamageInc.m_value;
			}
			set
			{
				_AddDamageInc.m_value = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Top-level container of NewPassiveSkillDesc rows under tag 1. Because the ID type defines
	/// value equality, callers can index these rows by their ID.
	/// </summary>
	[ProtoContract(Name="NewResPassiveSkillDescList")]
	[System.Serializable]
	public class NewResPassiveSkillDescList : IExtensible
	{
		private readonly List<NewPassiveSkillDesc> _list = new List<NewPassiveSkillDesc>();

		private IExtension extensionObject;

		[ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
		public List<NewPassiveSkillDesc> list
		{
			get
			{
				return _list;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// One level step with its point and money costs, held inside PlayerSkillLevelUp.skill.
	/// </summary>
	[ProtoContract(Name="PlayerSkillLvUpInfo")]
	[System.Serializable]
	public class PlayerSkillLvUpInfo : IExtensible
	{
		private EvalueInit _level = new EvalueInit();

		private EvalueInit _costPoint = new EvalueInit();

		private EvalueInit _costMoney = new EvalueInit();

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return _level.m_value;
			}
			set
			{
				_level.m_value = value;
			}
		}

		[ProtoMember(2, IsRequired=true, Name="costPoint", DataFormat=DataFormat.TwosComplement)]
		public int costPoint
		{
			get
			{
				return _costPoint.m_value;
			}
			set
			{
				_costPoint.m_value = value;
			}
		}

		[ProtoMember(3, IsRequired=true, Name="costMoney", DataFormat=DataFormat.TwosComplement)]
		public int costMoney
		{
			get
			{
				return _costMoney.m_value;
			}
			set
			{
				_costMoney.m_value = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Groups the per-level entries for one ID. The entries keep the order in which the stream
	/// lists them, since nothing here sorts them.
	/// </summary>
	[ProtoContract(Name="PlayerSkillLevelUp")]
	[System.Serializable]
	public class PlayerSkillLevelUp : IExtensible
	{
		private EvalueInit _ID = new EvalueInit();

		private readonly List<PlayerSkillLvUpInfo> _skill = new List<PlayerSkillLvUpInfo>();

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.TwosComplement)]
		public int ID
		{
			get
			{
				return _ID.m_value;
			}
			set
			{
				_ID.m_value = value;
			}
		}

		[ProtoMember(2, Name="skill", DataFormat=DataFormat.Default)]
		public List<PlayerSkillLvUpInfo> skill
		{
			get
			{
				return _skill;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Container of PlayerSkillLevelUp rows under tag 1.
	/// </summary>
	[ProtoContract(Name="ResPlayerSkillLevelUpList")]
	[System.Serializable]
	public class ResPlayerSkillLevelUpList : IExtensible
	{
		private readonly List<PlayerSkillLevelUp> _list = new List<PlayerSkillLevelUp>();

		private IExtension extensionObject;

		[ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
		public List<PlayerSkillLevelUp> list
		{
			get
			{
				return _list;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Two-field key of id and level, embedded as the required ID of SkillPointAward. Its value
	/// equality works the same way as NewPassiveSkillDescID's.
	/// </summary>
	[ProtoContract(Name="SkillPointAwardID")]
	[System.Serializable]
	public class SkillPointAwardID : IExtensible
	{
		private EvalueInit _id = new EvalueInit();

		private EvalueInit _level = new EvalueInit();

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				return _id.m_value;
			}
			set
			{
				_id.m_value = value;
			}
		}

		[ProtoMember(2, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return _level.m_value;
			}
			set
			{
				_level.m_value = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		public SkillPointAwardID()
		{
		}

		/// <summary>
		/// The second parameter is named key_, but its value is stored in level.
		/// </summary>
		public SkillPointAwardID(int ID_, int key_)
		{
			id = ID_;
			level = key_;
		}

		/// <summary>
		/// For example, id 7 and level 12 give 7012. Levels of 1000 or more overlap the next id:
		/// (1, 1000) and (2, 0) both give 2000, and Equals still tells them apart. As with the
		/// other key, the fields must not change while the instance is used as a hashed key.
		/// </summary>
		public override int GetHashCode()
		{
			return id * 1000 + level;
		}

		/// <summary>
		/// Compares both fields, so equal pairs always hash alike.
		/// </summary>
		public bool Equals(SkillPointAwardID obj)
		{
			return obj.id == id && obj.level == level;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			SkillPointAwardID skillPointAwardID = obj as SkillPointAwardID;
			if (skillPointAwardID == null)
			{
				return false;
			}
			return Equals(skillPointAwardID);
		}
	}
	/// <summary>
	/// Row keyed by a SkillPointAwardID, with three required ints.
	/// </summary>
	[ProtoContract(Name="SkillPointAward")]
	[System.Serializable]
	public class SkillPointAward : IExtensible
	{
		/// <summary>
		/// Null until it is set or decoded, so lookups by ID need it present.
		/// </summary>
		private SkillPointAwardID _ID;

		private EvalueInit _needpoints = new EvalueInit();

		private EvalueInit _rewardbuff = new EvalueInit();

		private EvalueInit _score = new EvalueInit();

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.Default)]
		public SkillPointAwardID ID
		{
			get
			{
				return _ID;
			}
			set
			{
				_ID = value;
			}
		}

		[ProtoMember(2, IsRequired=true, Name="needpoints", DataFormat=DataFormat.TwosComplement)]
		public int needpoints
		{
			get
			{
				return _needpoints.m_value;
			}
			set
			{
				_needpoints.m_value = value;
			}
		}

		[ProtoMember(3, IsRequired=true, Name="rewardbuff", DataFormat=DataFormat.TwosComplement)]
		public int rewardbuff
		{
			get
			{
				return _rewardbuff.m_value;
			}
			set
			{
				_rewardbuff.m_value = value;
			}
		}

		[ProtoMember(4, IsRequired=true, Name="score", DataFormat=DataFormat.TwosComplement)]
		public int score
		{
			get
			{
				return _score.m_value;
			}
			set
			{
				_score.m_value = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Container of SkillPointAward rows under tag 1.
	/// </summary>
	[ProtoContract(Name="ResSkillPointAwardList")]
	[System.Serializable]
	public class ResSkillPointAwardList : IExtensible
	{
		private readonly List<SkillPointAward> _list = new List<SkillPointAward>();

		private IExtension extensionObject;

		[ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
		public List<SkillPointAward> list
		{
			get
			{
				return _list;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Row with an ID and a repeated int list, pip. The pip getter uses the same two-list approach
	/// as ResPetEquiptaozhuang.equipID.
	/// </summary>
	[ProtoContract(Name="ResBossHP")]
	[System.Serializable]
	public class ResBossHP : IExtensible
	{
		private EvalueInit _ID = new EvalueInit();

		private readonly List<int> _pip = new List<int>();

		/// <summary>
		/// Built lazily from _pip by the getter. An empty m_value marks it as not built yet.
		/// </summary>
		private EvalueListInt _pipEvalue = new EvalueListInt();

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.TwosComplement)]
		public int ID
		{
			get
			{
				return _ID.m_value;
			}
			set
			{
				_ID.m_value = value;
			}
		}

		[ProtoMember(2, Name="pip", DataFormat=DataFormat.TwosComplement)]
		public List<int> pip
		{
			get
			{
				// An empty raw list is handed out directly, so deserialization fills _pip.
				if (_pip.Count == 0)
				{
					return _pip;
				}
				// Built from _pip on the first read after _pip holds values, and rebuilt whenever
				// the wrapper's list is found empty.
				if (_pipEvalue.m_value.Count == 0)
				{
					_pipEvalue = new EvalueListInt(_pip);
				}
				// After the switch, additions made through the property go to the wrapper's list
				// rather than to _pip.
				return _pipEvalue.m_value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Top-level container of ResBossHP rows under tag 1.
	/// </summary>
	[ProtoContract(Name="ResBossHPList")]
	[System.Serializable]
	public class ResBossHPList : IExtensible
	{
		private readonly List<ResBossHP> _list = new List<ResBossHP>();

		private IExtension extensionObject;

		[ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
		public List<ResBossHP> list
		{
			get
			{
				return _list;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
