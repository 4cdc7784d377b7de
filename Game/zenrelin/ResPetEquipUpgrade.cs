/*
 * Protobuf-net row of twelve required integers: ID, maxHP, attack, defense, magicDefense, crit,
 * hit, dodge, score, exp, gold and level, with tags 1 through 12 in that order. Each value lives
 * in its own EvalueInit wrapper. Each property only reads and writes the wrapper's m_value, with
 * no checks or conversions. ResPetEquipUpgradeList gathers rows of this type.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResPetEquipUpgrade")]
    public class ResPetEquipUpgrade : IExtensible
    {
        /// <summary>
        /// Every wrapper is created with the object, so each property can be read before any data
        /// is loaded. What it returns then depends on the wrapper's own initial m_value.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private EvalueInit _maxHP = new EvalueInit();
        /// <summary>
        /// TwosComplement writes a plain varint, so 0–127 take one byte and any negative value
        /// takes ten. Changing this DataFormat, for example to ZigZag, would change the bytes and
        /// misread data already encoded this way.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"maxHP", DataFormat = DataFormat.TwosComplement)]
        public int maxHP
       {
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }

        private EvalueInit _attack = new EvalueInit();
        [ProtoMember(3, IsRequired = true, Name = @"attack", DataFormat = DataFormat.TwosComplement)]
        public int attack
       {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }

        private EvalueInit _defense = new EvalueInit();
        [ProtoMember(4, IsRequired = true, Name = @"defense", DataFormat = DataFormat.TwosComplement)]
        public int defense
       {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }

        private EvalueInit _magicDefense = new EvalueInit();
        [ProtoMember(5, IsRequired = true, Name = @"magicDefense", DataFormat = DataFormat.TwosComplement)]
        public int magicDefense
       {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }

        private EvalueInit _crit = new EvalueInit();
        [ProtoMember(6, IsRequired = true, Name = @"crit", DataFormat = DataFormat.TwosComplement)]
        public int crit
       {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }

        private EvalueInit _hit = new EvalueInit();
        [ProtoMember(7, IsRequired = true, Name = @"hit", DataFormat = DataFormat.TwosComplement)]
        public int hit
       {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }

        private EvalueInit _dodge = new EvalueInit();
        [ProtoMember(8, IsRequired = true, Name = @"dodge", DataFormat = DataFormat.TwosComplement)]
        public int dodge
       {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }

        private EvalueInit _score = new EvalueInit();
        [ProtoMember(9, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        public int score
       {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }

        private EvalueInit _exp = new EvalueInit();
        [ProtoMember(10, IsRequired = true, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        public int exp
       {
            get { return _exp.m_value; }
            set { _exp.m_value = value; }
        }

        private EvalueInit _gold = new EvalueInit();
        [ProtoMember(11, IsRequired = true, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        public int gold
       {
            get { return _gold.m_value; }
            set { _gold.m_value = value; }
        }

        private EvalueInit _level = new EvalueInit();
        /// <summary>
        /// Tag numbers, not property names, identify fields on the wire. Renaming a property leaves
        /// the encoding unchanged, while renumbering a tag makes existing data decode into the
        /// wrong fields.
        /// </summary>
        [ProtoMember(12, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
       {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Stores wire fields whose tags this class does not declare, created on demand when
        /// createIfMissing is true, so re-serialising an object keeps them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
