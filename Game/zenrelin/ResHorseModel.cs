/*
 * Describes horse model stat rows and the list that carries a table of them. Each ResHorseModel
 * holds an ID, seven stats from MaxHP through Crit, a score and an experience value. Every one of
 * these is an int kept in its own EvalueInit and exposed through m_value. ResHorseModelList
 * collects the rows under repeated tag 1.
 */
namespace zenrelin
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="ResHorseModel")]
    public class ResHorseModel : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Every holder is created with the object, so each property can dereference it without a
        /// null check.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
        private EvalueInit _MaxHP = new EvalueInit();
        private EvalueInit _Attack = new EvalueInit();
        private EvalueInit _Defense = new EvalueInit();
        private EvalueInit _MagicDefense = new EvalueInit();
        private EvalueInit _Hit = new EvalueInit();
        private EvalueInit _Dodge = new EvalueInit();
        private EvalueInit _Crit = new EvalueInit();
        private EvalueInit _Score = new EvalueInit();
        private EvalueInit _Exp = new EvalueInit();

        /// <summary>
        /// Tags here run from 1 through 10, one per member. The same stat names carry different
        /// numbers in ResHorse (Crit is 16 there and 8 here), so each message's tags are
        /// independent and must not be copied across.
        /// </summary>
        [ProtoMember(8, IsRequired=true, Name="Crit", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Under TwosComplement a positive value up to 127 takes one byte, while a negative MaxHP
        /// encodes as a ten-byte varint.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="MaxHP", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(3, IsRequired=true, Name="Attack", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(4, IsRequired=true, Name="Defense", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(6, IsRequired=true, Name="Hit", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(9, IsRequired=true, Name="Score", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(5, IsRequired=true, Name="MagicDefense", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Exp takes tag 10, the highest in use, so a new field needs tag 11 or above.
        /// </summary>
        [ProtoMember(10, IsRequired=true, Name="Exp", DataFormat=DataFormat.TwosComplement)]
        public int Exp
        {
            get
            {
                return this._Exp.m_value;
            }
            set
            {
                this._Exp.m_value = value;
            }
        }

        /// <summary>
        /// IsRequired means an ID of 0 is still written rather than omitted as a default.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.TwosComplement)]
        public int ID
        {
            get
            {
                return this._ID.m_value;
            }
            set
            {
                this._ID.m_value = value;
            }
        }

        [ProtoMember(7, IsRequired=true, Name="Dodge", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Unknown tags read from the wire are kept in extensionObject and written back out on
        /// serialization; storage is allocated only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wrapper that makes a whole model table one message; its list is get-only and deserialization
    /// appends to it.
    /// </summary>
    [Serializable, ProtoContract(Name="ResHorseModelList")]
    public class ResHorseModelList : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<ResHorseModel> _list = new List<ResHorseModel>();

        [ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
        public List<ResHorseModel> list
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
