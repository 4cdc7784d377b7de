/*
 * Holds per-level horse equipment records. Each ResHorseEquip is keyed by a HorseEquipID made of
 * an id and a leve value, lists equipment ids, and carries a score plus seven stat values in
 * EvalueInit holders. Once the Equipments list has content, its getter stops handing out the raw
 * backing list and returns the list inside an EvalueListInt built from it. ResHorseEquipList
 * gathers all records under tag 1.
 */
namespace zenrelin
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Unlike HorseChageID, this class has no Equals or GetHashCode override, so two instances with
    /// the same id and leve compare by reference.
    /// </summary>
    [Serializable, ProtoContract(Name="HorseEquipID")]
    public class HorseEquipID : IExtensible
    {
        private IExtension extensionObject;
        private EvalueInit _id = new EvalueInit();
        private EvalueInit _leve = new EvalueInit();

        [ProtoMember(2, IsRequired=true, Name="leve", DataFormat=DataFormat.TwosComplement)]
        public int leve
        {
            get
            {
                return this._leve.m_value;
            }
            set
            {
                this._leve.m_value = value;
            }
        }

        [ProtoMember(1, IsRequired=true, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get
            {
                return this._id.m_value;
            }
            set
            {
                this._id.m_value = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name="ResHorseEquip")]
    public class ResHorseEquip : IExtensible
    {
        /// <summary>
        /// Null until it is set or deserialized.
        /// </summary>
        private HorseEquipID _ID;
        private IExtension extensionObject;
        /// <summary>
        /// Raw backing list that protobuf-net fills through the getter while it is still empty; it
        /// is readonly, so the instance is never replaced.
        /// </summary>
        private readonly List<int> _Equipments = new List<int>();
        /// <summary>
        /// The getter treats an empty m_value list in this wrapper as the sign that no wrapper has
        /// been built yet, and needs m_value to be non-null from construction.
        /// </summary>
        private EvalueListInt _EquipmentsEvalue = new EvalueListInt();
        private EvalueInit _Score = new EvalueInit();
        private EvalueInit _MaxHP = new EvalueInit();
        private EvalueInit _Attack = new EvalueInit();
        private EvalueInit _Defense = new EvalueInit();
        private EvalueInit _MagicDefense = new EvalueInit();
        private EvalueInit _Hit = new EvalueInit();
        private EvalueInit _Dodge = new EvalueInit();
        private EvalueInit _Crit = new EvalueInit();

        [ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.Default)]
        public HorseEquipID ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        /// <summary>
        /// Repeated ints with TwosComplement: each id is written as a varint, so a negative id
        /// costs ten bytes.
        /// </summary>
        [ProtoMember(2, Name="Equipments", DataFormat=DataFormat.TwosComplement)]
        public List<int> Equipments
        {
            get
            {
                // While the backing list is empty it is returned directly, so the deserializer and
                // any caller add into _Equipments itself.
                if (this._Equipments.Count == 0)
                {
                    return this._Equipments;
                }
                // This is the first read after the list has content, so the EvalueListInt is built
                // from _Equipments. For example, if deserialization put 101 and 102 in
                // _Equipments, the first get finds Count 2 and an empty wrapper, builds the
                // wrapper, and this and every later get return the wrapper's list.
                if (this._EquipmentsEvalue.m_value.Count == 0)
                {
                    this._EquipmentsEvalue = new EvalueListInt(this._Equipments);
                }
                // From here on callers receive the wrapper's list; if they empty it, the next get
                // finds it empty and rebuilds it from _Equipments.
                return this._EquipmentsEvalue.m_value;
            }
        }

        [ProtoMember(4, IsRequired=true, Name="MaxHP", DataFormat=DataFormat.TwosComplement)]
        public int MaxHP
        {
            get
            {
                return this._MaxHP.m_value;
            }
            set
            {
                this._MaxHP.m_value = value;
            }
        }

        [ProtoMember(6, IsRequired=true, Name="Defense", DataFormat=DataFormat.TwosComplement)]
        public int Defense
        {
            get
            {
                return this._Defense.m_value;
            }
            set
            {
                this._Defense.m_value = value;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="Attack", DataFormat=DataFormat.TwosComplement)]
        public int Attack
        {
            get
            {
                return this._Attack.m_value;
            }
            set
            {
                this._Attack.m_value = value;
            }
        }

        [ProtoMember(10, IsRequired=true, Name="Crit", DataFormat=DataFormat.TwosComplement)]
        public int Crit
        {
            get
            {
                return this._Crit.m_value;
            }
            set
            {
                this._Crit.m_value = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="Score", DataFormat=DataFormat.TwosComplement)]
        public int Score
        {
            get
            {
                return this._Score.m_value;
            }
            set
            {
                this._Score.m_value = value;
            }
        }

        [ProtoMember(7, IsRequired=true, Name="MagicDefense", DataFormat=DataFormat.TwosComplement)]
        public int MagicDefense
        {
            get
            {
                return this._MagicDefense.m_value;
            }
            set
            {
                this._MagicDefense.m_value = value;
            }
        }

        [ProtoMember(8, IsRequired=true, Name="Hit", DataFormat=DataFormat.TwosComplement)]
        public int Hit
        {
            get
            {
                return this._Hit.m_value;
            }
            set
            {
                this._Hit.m_value = value;
            }
        }

        [ProtoMember(9, IsRequired=true, Name="Dodge", DataFormat=DataFormat.TwosComplement)]
        public int Dodge
        {
            get
            {
                return this._Dodge.m_value;
            }
            set
            {
                this._Dodge.m_value = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name="ResHorseEquipList")]
    public class ResHorseEquipList : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<ResHorseEquip> _list = new List<ResHorseEquip>();

        /// <summary>
        /// Appended to on deserialization, so reading into a reused ResHorseEquipList concatenates
        /// records.
        /// </summary>
        [ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
        public List<ResHorseEquip> list
        {
            get
            {
                return this._list;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
