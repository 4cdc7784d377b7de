/*
 * Defines the protobuf-net messages for a table of card equipment rows. ResCardEquipList holds
 * CardEquip rows, and each row is keyed by a CardEquipID made of an id and a level. Integer values
 * are read and written through the m_value member of EvalueInit wrappers rather than kept in plain
 * fields. The equipments list is handed out as its raw backing list while that list is empty, and
 * otherwise as the list of an EvalueListInt built from it. CardEquipID overrides equality and
 * hashing, so two keys with the same id and level compare equal.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardEquipID")]
	public partial class CardEquipID : global::ProtoBuf.IExtensible
	{
		
		private EvalueInit _id = new EvalueInit();
        private EvalueInit _level = new EvalueInit();
        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it is zero. TwosComplement
        /// encodes it as a plain varint, so a negative value takes ten bytes on the wire.
        /// </summary>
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

		/// <summary>
		/// Holds wire fields that protobuf-net reads but cannot map to a member.
		/// Extensible.GetExtensionObject creates this store lazily, and only when createIfMissing
		/// is true.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


        public CardEquipID()
        {
        }

        public CardEquipID(int id_, int lv_)
        {
            id = id_;
            level = lv_;
        }


        /// <summary>
        /// Combines the pair into one number: id 12 and level 3 give 12 * 1000 + 3 = 12003. Pairs
        /// whose level falls outside 0..999 can share a value, for example (1, 1000) and (2, 0)
        /// both give 2000. Hash-based collections then rely on Equals to tell such keys apart.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.id * 1000 + this.level);
        }
        /// <summary>
        /// Returns false for null and true only when both id and level match. Equal pairs always
        /// produce equal hashes, so this stays consistent with GetHashCode.
        /// </summary>
        public bool Equals(CardEquipID obj)
        {
            return obj != null && obj.id == this.id && obj.level == this.level;
        }

        /// <summary>
        /// Returns false for null and for any object that is not a CardEquipID, then defers to the
        /// typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            CardEquipID newObj = obj as CardEquipID;
            if (newObj == null)
            {
                return false;
            }

            return this.Equals(newObj);
        }
    }
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardEquip")]
	public partial class CardEquip : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Stays null until it is set or filled from tag 1 during deserialization.
		/// </summary>
		private zenrelin.CardEquipID _ID;
		private readonly global::System.Collections.Generic.List<int> _equipments = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _equipmentsEvalue = new EvalueListInt();
        private EvalueInit _score = new EvalueInit();
        private EvalueInit _hp = new EvalueInit();
        private EvalueInit _attack = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public zenrelin.CardEquipID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// The property has no setter, so protobuf-net fills it by adding to whatever list this
        /// getter returns.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"equipments", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> equipments
        {
            get
            {
                // While the backing list is empty, the getter returns the list itself, so anything
                // added through it lands in _equipments.
                if (_equipments.Count == 0)
                {
                    return _equipments;
                }
                else
                {
                    // When _equipments holds items and the wrapper's list is empty, the wrapper is
                    // rebuilt from _equipments. From then on, reads return the wrapper's list
                    // instead of the backing field.
                    if (_equipmentsEvalue.m_value.Count == 0)
                    {
                        _equipmentsEvalue = new EvalueListInt(_equipments);
                    }
                    return _equipmentsEvalue.m_value;
                }
            }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp.m_value; }
            set { _hp.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCardEquipList")]
	public partial class ResCardEquipList : global::ProtoBuf.IExtensible
	{
        /// <summary>
        /// Repeated messages keep their wire order, so rows appear here in the order they were
        /// encoded.
        /// </summary>
        private readonly global::System.Collections.Generic.List<zenrelin.CardEquip> _list = new global::System.Collections.Generic.List<zenrelin.CardEquip>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<zenrelin.CardEquip> list
		{
			get { return _list; }
		}

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
