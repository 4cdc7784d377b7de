/*
 * Defines the protobuf-net messages for a star-level table: ResCardStarUpList holds CardStar rows,
 * each keyed by a CardStarID of id and level. A row carries combat stats, a list of CardStarCost
 * id-and-number pairs, a list of skill ids, and a few extra values. Scalar integers go through
 * EvalueInit wrappers. The skill list uses a getter that serves the raw list until it has items
 * and then switches to an EvalueListInt copy built from it. CardStarID overrides equality and
 * hashing so that equal id and level pairs work as matching keys in hash-based collections.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardStarID")]
	public partial class CardStarID : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Both parts of the key are created with the object, so the accessors can use their
		/// m_value members right away.
		/// </summary>
		private EvalueInit _id = new EvalueInit();
        private EvalueInit _level = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


        public CardStarID()
        {
        }

        /// <summary>
        /// Builds a key directly in code, for example new CardStarID(5, 2) for id 5 at level 2.
        /// </summary>
        public CardStarID(int id_, int lv_)
        {
            id = id_;
            level = lv_;
        }

        /// <summary>
        /// Combines the pair into one number: id 5 and level 2 give 5 * 1000 + 2 = 5002. A level of
        /// 1000 or more can collide with a higher id, for example (5, 1000) and (6, 0) both give
        /// 6000. Equals then separates such keys.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.id * 1000 + this.level);
        }
        /// <summary>
        /// Returns false for null and true only when both id and level match, which keeps it
        /// consistent with the hash above.
        /// </summary>
        public bool Equals(CardStarID obj)
        {
            return obj != null && obj.id == this.id && obj.level == this.level;
        }

        /// <summary>
        /// Rejects null and any non-CardStarID object before delegating to the typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            CardStarID newObj = obj as CardStarID;
            if (newObj == null)
            {
                return false;
            }

            return this.Equals(newObj);
        }
    }
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardStarCost")]
	public partial class CardStarCost : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Pairs an id with a count. The message has the same shape as CardExchangeToItem and
		/// Reward, but its contract name differs, so the types are not interchangeable.
		/// </summary>
		private EvalueInit _id = new EvalueInit();
        private EvalueInit _num = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardStar")]
	public partial class CardStar : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Stays null until it is assigned or read from tag 1.
		/// </summary>
		private zenrelin.CardStarID _ID;
		private EvalueInit _maxHP = new EvalueInit();
        private EvalueInit _attack = new EvalueInit();
        private EvalueInit _defense = new EvalueInit();
        private EvalueInit _magicDefense = new EvalueInit();
        private EvalueInit _hit = new EvalueInit();
        private EvalueInit _dodge = new EvalueInit();
        private EvalueInit _crit = new EvalueInit();
        private readonly global::System.Collections.Generic.List<zenrelin.CardStarCost> _cost = new global::System.Collections.Generic.List<zenrelin.CardStarCost>();
        private readonly global::System.Collections.Generic.List<int> _skill = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _skillEvalue = new EvalueListInt();
        private EvalueInit _startattack = new EvalueInit();
        private EvalueInit _score = new EvalueInit();
        private EvalueInit _attributeAddition = new EvalueInit();
        /// <summary>
        /// A nested message with DataFormat.Default is written as a length-delimited embedded
        /// CardStarID.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public zenrelin.CardStarID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }

        /// <summary>
        /// Tag 4 is not used. Tags, not declaration order, identify fields on the wire, so existing
        /// numbers must stay as they are for stored data to keep reading correctly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }
        /// <summary>
        /// The cost list is returned as is, with no wrapper. Deserialization appends one
        /// CardStarCost per encoded entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<zenrelin.CardStarCost> cost
        {
            get { return _cost; }
        }

        /// <summary>
        /// The property is get-only, so protobuf-net fills it through whatever list this getter
        /// returns at the time.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name = @"skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> skill
        {
            get
            {
                // While no skill ids are stored, the raw list is returned, so items added during
                // deserialization go into _skill.
                if (_skill.Count == 0)
                {
                    return _skill;
                }
                else
                {
                    // When _skill has items and the wrapper's list is empty, a new EvalueListInt
                    // is built from _skill. Later reads return the wrapper's list rather than
                    // _skill.
                    if (_skillEvalue.m_value.Count == 0)
                    {
                        _skillEvalue = new EvalueListInt(_skill);
                    }
                    return _skillEvalue.m_value;
                }
            }
        }
        /// <summary>
        /// Every scalar in this row is IsRequired, so each one is written even when it is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"startattack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startattack
        {
            get { return _startattack.m_value; }
            set { _startattack.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
        /// <summary>
        /// Tag 14 is the highest in use. A new field needs a number not already taken, and 4 is the
        /// one gap below it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"attributeAddition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attributeAddition
        {
            get { return _attributeAddition.m_value; }
            set { _attributeAddition.m_value = value; }
        }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCardStarUpList")]
	public partial class ResCardStarUpList : global::ProtoBuf.IExtensible
	{
        /// <summary>
        /// Rows appear here in encoded order, and the contract name ResCardStarUpList is what
        /// identifies this message type.
        /// </summary>
        private readonly global::System.Collections.Generic.List<zenrelin.CardStar> _list = new global::System.Collections.Generic.List<zenrelin.CardStar>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<zenrelin.CardStar> list
		{
			get { return _list; }
		}

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
