/*
 * Describes one row of combat grade data as a protobuf-net message. It carries an ID followed by
 * fourteen required int fields numbered 2 to 15, each backed by its own EvalueInit and read or
 * written through m_value. ResCombatGradeList wraps these rows in a single repeated field so a
 * full set travels as one message. Both classes keep an IExtension store that protobuf-net fills
 * when input carries field numbers this contract does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    /// <summary>
    /// Field numbers tie each property to its wire slot. A new property needs a number not already
    /// used, and swapping two numbers would read old data into the wrong properties.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResCombatGrade")]
    public class ResCombatGrade : IExtensible
    {
        public ResCombatGrade() { }

        /// <summary>
        /// IsRequired puts ID and every other field here into the output even at 0. TwosComplement
        /// stores them as standard varints, where a negative value takes ten bytes.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        /// <summary>
        /// skill through magicweapon share ID's pattern. Each EvalueInit is created with the object
        /// and never reassigned, so no property getter or setter meets a null wrapper.
        /// </summary>
        private EvalueInit _skill = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"skill", DataFormat = DataFormat.TwosComplement)]
        public int skill
        {
            get { return _skill.m_value; }
            set { _skill.m_value = value; }
        }

        private EvalueInit _card = new EvalueInit();
        [ProtoMember(3, IsRequired = true, Name = @"card", DataFormat = DataFormat.TwosComplement)]
        public int card
        {
            get { return _card.m_value; }
            set { _card.m_value = value; }
        }

        private EvalueInit _equip = new EvalueInit();
        [ProtoMember(4, IsRequired = true, Name = @"equip", DataFormat = DataFormat.TwosComplement)]
        public int equip
        {
            get { return _equip.m_value; }
            set { _equip.m_value = value; }
        }

        private EvalueInit _weapon = new EvalueInit();
        [ProtoMember(5, IsRequired = true, Name = @"weapon", DataFormat = DataFormat.TwosComplement)]
        public int weapon
        {
            get { return _weapon.m_value; }
            set { _weapon.m_value = value; }
        }

        private EvalueInit _jewel = new EvalueInit();
        [ProtoMember(6, IsRequired = true, Name = @"jewel", DataFormat = DataFormat.TwosComplement)]
        public int jewel
        {
            get { return _jewel.m_value; }
            set { _jewel.m_value = value; }
        }

        private EvalueInit _kylin = new EvalueInit();
        [ProtoMember(7, IsRequired = true, Name = @"kylin", DataFormat = DataFormat.TwosComplement)]
        public int kylin
        {
            get { return _kylin.m_value; }
            set { _kylin.m_value = value; }
        }

        private EvalueInit _phalanx = new EvalueInit();
        [ProtoMember(8, IsRequired = true, Name = @"phalanx", DataFormat = DataFormat.TwosComplement)]
        public int phalanx
        {
            get { return _phalanx.m_value; }
            set { _phalanx.m_value = value; }
        }

        private EvalueInit _wing = new EvalueInit();
        [ProtoMember(9, IsRequired = true, Name = @"wing", DataFormat = DataFormat.TwosComplement)]
        public int wing
        {
            get { return _wing.m_value; }
            set { _wing.m_value = value; }
        }

        private EvalueInit _avatar = new EvalueInit();
        [ProtoMember(10, IsRequired = true, Name = @"avatar", DataFormat = DataFormat.TwosComplement)]
        public int avatar
        {
            get { return _avatar.m_value; }
            set { _avatar.m_value = value; }
        }

        private EvalueInit _pet = new EvalueInit();
        [ProtoMember(11, IsRequired = true, Name = @"pet", DataFormat = DataFormat.TwosComplement)]
        public int pet
        {
            get { return _pet.m_value; }
            set { _pet.m_value = value; }
        }

        private EvalueInit _rune = new EvalueInit();
        [ProtoMember(12, IsRequired = true, Name = @"rune", DataFormat = DataFormat.TwosComplement)]
        public int rune
        {
            get { return _rune.m_value; }
            set { _rune.m_value = value; }
        }

        private EvalueInit _wingsign = new EvalueInit();
        [ProtoMember(13, IsRequired = true, Name = @"wingsign", DataFormat = DataFormat.TwosComplement)]
        public int wingsign
        {
            get { return _wingsign.m_value; }
            set { _wingsign.m_value = value; }
        }

        private EvalueInit _horse = new EvalueInit();
        [ProtoMember(14, IsRequired = true, Name = @"horse", DataFormat = DataFormat.TwosComplement)]
        public int horse
        {
            get { return _horse.m_value; }
            set { _horse.m_value = value; }
        }

        private EvalueInit _magicweapon = new EvalueInit();
        [ProtoMember(15, IsRequired = true, Name = @"magicweapon", DataFormat = DataFormat.TwosComplement)]
        public int magicweapon
        {
            get { return _magicweapon.m_value; }
            set { _magicweapon.m_value = value; }
        }

        /// <summary>
        /// With createIfMissing false this call can return null when no unknown fields were stored.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    /// <summary>
    /// Container for ResCombatGrade rows; the list is its only declared field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResCombatGradeList")]
    public class ResCombatGradeList : IExtensible
    {
        public ResCombatGradeList() { }

        /// <summary>
        /// With no setter, protobuf-net appends decoded rows to this existing list in wire order.
        /// An empty message leaves it empty rather than null.
        /// </summary>
        private readonly List<ResCombatGrade> _list = new List<ResCombatGrade>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<ResCombatGrade> list
        {
            get { return _list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
