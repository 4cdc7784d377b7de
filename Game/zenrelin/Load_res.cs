/*
 * Declares protobuf-net message classes for game resource rows and for the wrapper lists that
 * carry many rows in one message. Row classes keep their int and float values in EvalueInit or
 * EvalueFloat holders and expose them as plain int or float properties that read and write
 * m_value, so protobuf-net and callers only see primitive types. Each list wrapper has one
 * repeated field at tag 1, exposed as a get-only list that protobuf-net fills while reading. Three
 * int list properties hand out an EvalueListInt built from their raw list once that list has
 * items. ResPveTeamRunningID overrides equality and hashing so two IDs with the same map and
 * difficul compare equal and hash alike. Every class keeps an extension object, so fields read
 * from a stream that no ProtoMember here declares are kept and written back out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace zenrelin
{
	/// <summary>
	/// Its only data is the repeated ResPve at tag 1. Because the property has no setter,
	/// protobuf-net reads each ResPve and appends it to the list the getter returns, which is why
	/// _list must already exist when the object is created.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ResPveList")]
	public class ResPveList : ProtoBuf.IExtensible
	{
		public ResPveList() {}
		
		/// <summary>
		/// Readonly and created inline, so it is never null or replaced. Code that adds to or
		/// clears list changes this instance's contents directly.
		/// </summary>
		private readonly System.Collections.Generic.List<ResPve> _list = new System.Collections.Generic.List<ResPve>();
		[ProtoMember(1, DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<ResPve> list
		{
			get { return _list; }
		}

		/// <summary>
		/// Null until the extension object is first requested with createIfMissing set.
		/// protobuf-net keeps fields here that it finds in the stream but that match no ProtoMember
		/// tag.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation that delegates to Extensible.GetExtensionObject. That
		/// call creates the object on demand and stores it back through ref, so later calls reuse
		/// the same object.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    #region 英雄试练
    /// <summary>
    /// Row with tags 1 to 16. Every scalar is marked IsRequired, so protobuf-net writes it even
    /// when it holds the default value. Tag numbers, not property names, are what match stored
    /// data, so renumbering a member breaks reading of existing files.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResPveTeamMap")]
    public class ResPveTeamMap : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created inline so the ID getter and setter can reach m_value on a freshly constructed
        /// instance before any value has been read. The other EvalueInit fields in these classes
        /// follow the same rule.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
        /// <summary>
        /// TwosComplement stores the int as a plain varint, so a negative value takes ten bytes on
        /// the wire. Switching to ZigZag would change the encoding and misread existing data.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// Strings are held directly rather than in a holder, so mapname stays null until it is set
        /// or read from the stream.
        /// </summary>
        private string _mapname;
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
        public string mapname
        {
            get { return _mapname; }
            set { _mapname = value; }
        }

        private EvalueInit _stagetype = new EvalueInit();
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int stagetype
        {
            get { return _stagetype.m_value; }
            set { _stagetype.m_value = value; }
        }
        private string _name;
        [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _map;
        [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
        public string map
        {
            get { return _map; }
            set { _map = value; }
        }

        private EvalueInit _monsterlevel = new EvalueInit();
        [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int monsterlevel
        {
            get { return _monsterlevel.m_value; }
            set { _monsterlevel.m_value = value; }
        }

        private EvalueInit _timelimit = new EvalueInit();
        [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int timelimit
        {
            get { return _timelimit.m_value; }
            set { _timelimit.m_value = value; }
        }

        private EvalueInit _difficulty = new EvalueInit();
        [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int difficulty
        {
            get { return _difficulty.m_value; }
            set { _difficulty.m_value = value; }
        }
        private string _targetofstage;
        [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.Default)]
        public string targetofstage
        {
            get { return _targetofstage; }
            set { _targetofstage = value; }
        }

        private EvalueInit _score = new EvalueInit();
        [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }

        private EvalueInit _monsterrandom = new EvalueInit();
        [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int monsterrandom
        {
            get { return _monsterrandom.m_value; }
            set { _monsterrandom.m_value = value; }
        }
        
        /// <summary>
        /// Raw list that protobuf-net appends maprate items into while it is empty. It is readonly,
        /// so it is never null.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _maprate = new System.Collections.Generic.List<int>();
        /// <summary>
        /// Starts as an empty holder and is replaced by the getter the first time maprate is read
        /// after _maprate has items.
        /// </summary>
        private EvalueListInt _maprateEvalue = new EvalueListInt();
        [ProtoMember(12, DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> maprate
        {
            get
            {
                // While _maprate has no items, the getter returns _maprate itself. Deserialization
                // therefore adds to this list, and so does any caller that adds to an empty
                // maprate.
                if (_maprate.Count == 0)
                    return _maprate;
                // First read after items exist: the holder's m_value is still empty, so a new
                // EvalueListInt is built from _maprate. For example, with _maprate holding {30,
                // 70}, this read builds the holder and returns its m_value. Later reads reuse that
                // holder for as long as its m_value has items.
                if(_maprateEvalue.m_value.Count == 0)
                    _maprateEvalue = new EvalueListInt(_maprate);
                // From this point callers receive the holder's m_value rather than _maprate.
                return _maprateEvalue.m_value;
            }
        }
        
        /// <summary>
        /// Repeated PrizeItem messages at tag 13. Repeated members carry no IsRequired; an empty
        /// list simply writes nothing.
        /// </summary>
        private readonly System.Collections.Generic.List<PrizeItem> _inReward = new System.Collections.Generic.List<PrizeItem>();
        [ProtoMember(13, DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<PrizeItem> inReward
        {
            get { return _inReward; }
        }

        private EvalueInit _mapid = new EvalueInit();
        [ProtoMember(14, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int mapid
        {
            get { return _mapid.m_value; }
            set { _mapid.m_value = value; }
        }

        /// <summary>
        /// Same holder pattern as the other int members. Only m_value is serialized, through the
        /// fightPower property.
        /// </summary>
        private EvalueInit _fightPower = new EvalueInit();
        [ProtoMember(15, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int fightPower
        {
            get { return _fightPower.m_value; }
            set { _fightPower.m_value = value; }
        }

        private EvalueInit _cameraheight = new EvalueInit();
        [ProtoMember(16, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int cameraheight
        {
            get { return _cameraheight.m_value; }
            set { _cameraheight.m_value = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper whose single repeated field at tag 1 carries every ResPveTeamMap row. protobuf-net
    /// fills it through the get-only list property in the same way as ResPveList.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResPveTeamMapList")]
    public class ResPveTeamMapList : ProtoBuf.IExtensible
    {
        public ResPveTeamMapList() { }

        private readonly System.Collections.Generic.List<ResPveTeamMap> _list = new System.Collections.Generic.List<ResPveTeamMap>();
        [ProtoMember(1, DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ResPveTeamMap> list
        {
            get { return _list; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Composite key made of map (tag 1) and difficul (tag 2). The hash and equality overrides
    /// below make two separate instances with the same pair act as the same key.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResPveTeamRunningID")]
    public class ResPveTeamRunningID : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Parameterless constructor that protobuf-net can use to create an instance before filling
        /// its fields.
        /// </summary>
        public ResPveTeamRunningID() { }

        private EvalueInit _map = new EvalueInit();
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int map
        {
            get { return _map.m_value; }
            set { _map.m_value = value; }
        }

        private EvalueInit _difficul = new EvalueInit();
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int difficul
        {
            get { return _difficul.m_value; }
            set { _difficul.m_value = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// The parameters _map and _difficul hide the fields of the same names inside this
        /// constructor. The assignments go through the properties, so the values end up in each
        /// field's m_value.
        /// </summary>
        public ResPveTeamRunningID(int _map,int _difficul)
        {
            map = _map;
            difficul = _difficul;
        }
        /// <summary>
        /// Hashes the pair into one int. For example, map 12 with difficul 3 gives 12003.
        /// </summary>
        public override int GetHashCode()
        {
            // Different pairs can share a hash: map 1 with difficul 1000 and map 2 with difficul 0
            // both give 2000. This only puts them in the same bucket, because Equals still
            // compares both fields. In C#'s default unchecked context, a map above about 2.1
            // million wraps the product around.
            return map * 1000 + difficul;
        }
        /// <summary>
        /// Equal when both map and difficul match, which keeps it consistent with GetHashCode:
        /// equal IDs always produce equal hashes.
        /// </summary>
        public bool Equals(ResPveTeamRunningID obj)
        {
            return obj.map == map
                && obj.difficul == difficul;
        }

        /// <summary>
        /// Override used by collections and object.Equals. It returns false for null and for any
        /// object that is not a ResPveTeamRunningID, and otherwise defers to the typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            ResPveTeamRunningID p = obj as ResPveTeamRunningID;
            if (p == null)
            {
                return false;
            }
            return Equals(p);
        }
    }
    /// <summary>
    /// Row keyed by a nested ResPveTeamRunningID message at tag 1. Its normal and boss int lists
    /// use the same lazy holder switch as ResPveTeamMap.maprate.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResPveTeamRunning")]
    public class ResPveTeamRunning : ProtoBuf.IExtensible
    {

        /// <summary>
        /// Unlike the EvalueInit fields, this starts null. ID stays null until a caller sets it or
        /// protobuf-net reads tag 1.
        /// </summary>
        private ResPveTeamRunningID _ID;
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
        public ResPveTeamRunningID ID
        {
            get { return _ID;}
            set { _ID = value; }
        }
        private string _Name;
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Mapfile;
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
        public string Mapfile
        {
            get { return _Mapfile; }
            set { _Mapfile = value; }
        }

        /// <summary>
        /// Raw list that protobuf-net appends tag 4 items into. It has its own holder, separate
        /// from boss.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _normal = new System.Collections.Generic.List<int>();
        private EvalueListInt _normalEvalue = new EvalueListInt();
        [ProtoMember(4, DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> normal
        {
            get { 
                // While _normal is empty, the getter returns it directly, so items added by
                // deserialization or by callers land in _normal.
                if(_normal.Count == 0)
                    return _normal;
                // Built once, on the first read after _normal has items, and reused while its
                // m_value is non-empty.
                if(_normalEvalue.m_value.Count == 0)
                    _normalEvalue = new EvalueListInt(_normal);
                return _normalEvalue.m_value; 
            }
        }

        /// <summary>
        /// Raw list for tag 5. It follows the same empty-then-holder rule as normal, with its own
        /// holder.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _boss = new System.Collections.Generic.List<int>();
        private EvalueListInt _bossEvalue = new EvalueListInt();
        [ProtoMember(5, DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> boss
        {
            get
            {
                if (_boss.Count == 0)
                    return _boss;
                // Same one-time switch as normal. For example, if _boss holds {5}, the first read
                // builds _bossEvalue from it and returns the holder's m_value.
                if (_bossEvalue.m_value.Count == 0)
                    _bossEvalue = new EvalueListInt(_boss);
                return _bossEvalue.m_value;
            }
        }

        /// <summary>
        /// Plain int settings at tags 6 and 7, each stored in its own EvalueInit.
        /// </summary>
        private EvalueInit _camera = new EvalueInit();
        [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int camera
        {
            get { return _camera.m_value; }
            set { _camera.m_value = value; }
        }

        private EvalueInit _screenid = new EvalueInit();
        [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int screenid
        {
            get { return _screenid.m_value; }
            set { _screenid.m_value = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper whose single repeated field at tag 1 carries every ResPveTeamRunning row.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResPveTeamRunningList")]
    public class ResPveTeamRunningList : ProtoBuf.IExtensible
    {
        public ResPveTeamRunningList() { }

        private readonly System.Collections.Generic.List<ResPveTeamRunning> _list = new System.Collections.Generic.List<ResPveTeamRunning>();
        [ProtoMember(1, DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ResPveTeamRunning> list
        {
            get { return _list; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region 水晶魔方
    /// <summary>
    /// Row using tags 1, 2 and 5. Tags 3 and 4 are not declared here, so if a stream contains them,
    /// protobuf-net keeps them in the extension object instead of dropping them.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResPveHideMonster")]
    public class ResPveHideMonster : ProtoBuf.IExtensible
    {
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private EvalueInit _triggerrate = new EvalueInit();
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int triggerrate
        {
            get { return _triggerrate.m_value; }
            set { _triggerrate.m_value = value; }
        }

        /// <summary>
        /// Repeated Monster messages at tag 5. The list is readonly and starts empty, so a row with
        /// no monsters reads back as an empty list rather than null.
        /// </summary>
        private readonly System.Collections.Generic.List<Monster> _monster = new System.Collections.Generic.List<Monster>();
        [ProtoMember(5, DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<Monster> monster
        {
            get { return _monster; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper whose single repeated field at tag 1 carries every ResPveHideMonster row.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResPveHideMonsterList")]
    public class ResPveHideMonsterList : ProtoBuf.IExtensible
    {
        public ResPveHideMonsterList() { }

        private readonly System.Collections.Generic.List<ResPveHideMonster> _list = new System.Collections.Generic.List<ResPveHideMonster>();
        [ProtoMember(1, DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ResPveHideMonster> list
        {
            get { return _list; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region 魔器
    /// <summary>
    /// Three ints at tags 1 to 3. ResMagicWeapon holds a repeated list of these under its lock
    /// member.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResMagicLockItem")]
    public class ResMagicLockItem : ProtoBuf.IExtensible
    {
        private EvalueInit _type = new EvalueInit();
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }

        private EvalueInit _item = new EvalueInit();
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int item
        {
            get { return _item.m_value; }
            set { _item.m_value = value; }
        }

        private EvalueInit _num = new EvalueInit();
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Row with tags 1 to 23. Ints are kept in EvalueInit holders, the two floats at 22 and 23 in
    /// EvalueFloat holders, strings directly, and the lock items as a repeated message at tag 21.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResMagicWeapon")]
    public class ResMagicWeapon : ProtoBuf.IExtensible
    {
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private EvalueInit _rank = new EvalueInit();
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank.m_value; }
            set { _rank.m_value = value; }
        }
        private string _name;
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _describe;
        [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
        public string describe
        {
            get { return _describe; }
            set { _describe = value; }
        }

        private EvalueInit _quality = new EvalueInit();
        [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }

        private EvalueInit _display = new EvalueInit();
        [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int display
        {
            get { return _display.m_value; }
            set { _display.m_value = value; }
        }
        /// <summary>
        /// Here type is a string, while ResMagicLockItem.type is an int. Changing either one's C#
        /// type would change its wire format and break existing data.
        /// </summary>
        private string _type;
        [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.Default)]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        private EvalueInit _ratio = new EvalueInit();
        [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int ratio
        {
            get { return _ratio.m_value; }
            set { _ratio.m_value = value; }
        }

        private EvalueInit _maxHP = new EvalueInit();
        [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }

        private EvalueInit _attack = new EvalueInit();
        [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }

        private EvalueInit _defense = new EvalueInit();
        [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }

        private EvalueInit _magicDefense = new EvalueInit();
        [ProtoMember(12, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }

        private EvalueInit _hit = new EvalueInit();
        [ProtoMember(13, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }

        private EvalueInit _dodge = new EvalueInit();
        [ProtoMember(14, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }

        private EvalueInit _crit = new EvalueInit();
        [ProtoMember(15, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }

        private EvalueInit _score = new EvalueInit();
        [ProtoMember(16, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
        private string _icon;
        [ProtoMember(17, IsRequired = true, DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private string _model;
        [ProtoMember(18, IsRequired = true, DataFormat = DataFormat.Default)]
        public string model
        {
            get { return _model; }
            set { _model = value; }
        }

        private EvalueInit _modelsize = new EvalueInit();
        [ProtoMember(19, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int modelsize
        {
            get { return _modelsize.m_value; }
            set { _modelsize.m_value = value; }
        }

        /// <summary>
        /// Odd name used as it stands; renaming the property leaves the wire format unchanged
        /// because only tag 20 identifies the field.
        /// </summary>
        private EvalueInit _modeuiize = new EvalueInit();
        [ProtoMember(20, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int modeuiize
        {
            get { return _modeuiize.m_value; }
            set { _modeuiize.m_value = value; }
        }
        private readonly System.Collections.Generic.List<ResMagicLockItem> _lock = new System.Collections.Generic.List<ResMagicLockItem>();
        [ProtoMember(21, DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ResMagicLockItem> @lock
        {
            get { return _lock; }
        }

        /// <summary>
        /// EvalueFloat holder for a float member. FixedSize writes the float as a four-byte value,
        /// and IsRequired makes it appear even when it is 0.
        /// </summary>
        private EvalueFloat _modelHeight = new EvalueFloat();
        [ProtoMember(22, IsRequired = true, DataFormat = DataFormat.FixedSize)]
        public float modelHeight
        {
            get { return _modelHeight.m_value; }
            set { _modelHeight.m_value = value; }
        }

        private EvalueFloat _modeuiizeNew = new EvalueFloat();
        [ProtoMember(23, IsRequired = true, DataFormat = DataFormat.FixedSize)]
        public float modeuiizeNew
        {
            get { return _modeuiizeNew.m_value; }
            set { _modeuiizeNew.m_value = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper whose single repeated field at tag 1 carries every ResMagicWeapon row.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResMagicWeaponList")]
    public class ResMagicWeaponList : ProtoBuf.IExtensible
    {
        public ResMagicWeaponList() { }

        private readonly System.Collections.Generic.List<ResMagicWeapon> _list = new System.Collections.Generic.List<ResMagicWeapon>();
        [ProtoMember(1, DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ResMagicWeapon> list
        {
            get { return _list; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion



    #region 魔器升华
    /// <summary>
    /// Two-int row at tags 1 and 2, each value kept in an EvalueInit holder. No list wrapper for it
    /// is declared in this document.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResMagicWeaponWeakupItem")]
    public class ResMagicWeaponWeakupItem : ProtoBuf.IExtensible
    {
        private EvalueInit _id = new EvalueInit();
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }

        private EvalueInit _num = new EvalueInit();
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}
