/*
 * Protobuf-net messages for tower levels: a list message holds ResTower entries, each keyed by a
 * nested TowerID of type and layer. Each entry also carries level settings, boss and trap values,
 * a float monsterFactor, and repeated monster and reward lists. ResTowerMonster and ResTowerReward
 * share one shape, an id and a number under tags 1 and 2, but are separate contracts. TowerID
 * overrides Equals and GetHashCode by value, so instances built from the same type and layer match
 * in hash-based collections.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResTowerMonster")]
	public class ResTowerMonster : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The property reads and writes m_value of this EvalueInit, which exists from
		/// construction, so the accessors need no null check.
		/// </summary>
		private EvalueInit _id = new EvalueInit();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}

		private EvalueInit _number = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int number
		{
			get { return _number.m_value; }
			set { _number.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Uses the same tags and integer encoding as ResTowerMonster, so the bytes of one decode as
	/// the other; only the contract name and the list that holds it differ.
	/// </summary>
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResTowerReward")]
	public class ResTowerReward : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _id = new EvalueInit();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}

		private EvalueInit _number = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int number
		{
			get { return _number.m_value; }
			set { _number.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"TowerID")]
	public class TowerID : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Explicit parameterless constructor, needed because the two-argument constructor below
		/// suppresses the default one, and protobuf-net creates instances through it when decoding.
		/// </summary>
		public TowerID()
		{
		}

		private EvalueInit _type = new EvalueInit();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type.m_value; }
			set { _type.m_value = value; }
		}

		private EvalueInit _layer = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int layer
		{
			get { return _layer.m_value; }
			set { _layer.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        public TowerID(int _type, int _layer)
        {
            type = _type;
            layer = _layer;
        }

        /// <summary>
        /// Combines the key as type * 1000 + layer; for example, type 2 and layer 15 give 2015. A
        /// layer of 1000 or more, or a negative value, can collide with another pair: type 1 with
        /// layer 1000 and type 2 with layer 0 both give 2000, and Equals then tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return type * 1000 + layer;
        }

        /// <summary>
        /// Compares both fields; the object overload below deals with null and other types before
        /// reaching this one.
        /// </summary>
        public bool Equals(TowerID obj)
        {
            return ((obj.type == type) && (obj.layer == layer));
        }

        /// <summary>
        /// Returns false for null or a non-TowerID argument. A subclass of TowerID passes the as
        /// cast and is compared by type and layer only.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            TowerID objAsID = obj as TowerID;
            if (objAsID == null)
                return false;
            else
                return Equals(objAsID);
        }
	}
	
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResTower")]
	public class ResTower : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Nested ID message, null until assigned or decoded; changing its type or layer after
		/// using it as a key shifts its hash.
		/// </summary>
		private TowerID _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public TowerID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private EvalueInit _timeLimit = new EvalueInit();
		/// <summary>
		/// Tag 10 sits between tags 2 and 3 in declaration order. Fields are matched by tag number,
		/// so the order of the declarations does not affect the data.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"timeLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int timeLimit
		{
			get { return _timeLimit.m_value; }
			set { _timeLimit.m_value = value; }
		}
		private EvalueInit _monsterLevel = new EvalueInit();
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"monsterLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int monsterLevel
		{
			get { return _monsterLevel.m_value; }
			set { _monsterLevel.m_value = value; }
		}
		private EvalueInit _levelDifficulty = new EvalueInit();
		/// <summary>
		/// Tag 11; like timeLimit, its number rather than its position fixes where it appears in
		/// the encoded message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"levelDifficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int levelDifficulty
		{
			get { return _levelDifficulty.m_value; }
			set { _levelDifficulty.m_value = value; }
		}
		private EvalueInit _CP = new EvalueInit();
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"CP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CP
		{
			get { return _CP.m_value; }
			set { _CP.m_value = value; }
		}
		private string _mapName;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"mapName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string mapName
		{
			get { return _mapName; }
			set { _mapName = value; }
		}
		private EvalueInit _bossLayer = new EvalueInit();
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"bossLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bossLayer
		{
			get { return _bossLayer.m_value; }
			set { _bossLayer.m_value = value; }
		}
		private EvalueInit _bossId = new EvalueInit();
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"bossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bossId
		{
			get { return _bossId.m_value; }
			set { _bossId.m_value = value; }
		}
		/// <summary>
		/// Repeated tag 8 with no setter; protobuf-net appends decoded ResTowerMonster items here,
		/// and an entry with none gets an empty list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ResTowerMonster> _monster = new global::System.Collections.Generic.List<ResTowerMonster>();
		[global::ProtoBuf.ProtoMember(8, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResTowerMonster> monster
		{
			get { return _monster; }
		}
		/// <summary>
		/// Repeated tag 9, filled the same way as the monster list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ResTowerReward> _reward = new global::System.Collections.Generic.List<ResTowerReward>();
		[global::ProtoBuf.ProtoMember(9, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResTowerReward> reward
		{
			get { return _reward; }
		}
		private EvalueInit _trapId = new EvalueInit();
		/// <summary>
		/// Tags 12 and 13 follow the lists; both are required, so a trapId or trapNumber of zero is
		/// still written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"trapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int trapId
		{
			get { return _trapId.m_value; }
			set { _trapId.m_value = value; }
		}
		private EvalueInit _trapNumber = new EvalueInit();
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"trapNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int trapNumber
		{
			get { return _trapNumber.m_value; }
			set { _trapNumber.m_value = value; }
		}
        /// <summary>
        /// FixedSize stores the float as four bytes; this is the only float in the tower entry.
        /// </summary>
        private EvalueFloat _monsterFactor = new EvalueFloat();
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"monsterFactor", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float monsterFactor
        {
            get { return _monsterFactor.m_value; }
            set { _monsterFactor.m_value = value; }
        }
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResTowerList")]
	public class ResTowerList : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Readonly list of tower entries under tag 1; decoding adds to it in place.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ResTower> _list = new global::System.Collections.Generic.List<ResTower>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResTower> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
