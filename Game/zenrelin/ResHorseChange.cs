/*
 * Defines a horse change record keyed by a two-part identifier, together with the conditions
 * attached to it, as protobuf-net contracts. ChangeCondition carries a type code and two integer
 * parameters. ResHorseChange holds a HorseChageID under tag 1 and a repeated ChangeCondition list
 * under tag 4, alongside integer and float attributes kept in EvalueInit and EvalueFloat holders.
 * HorseChageID overrides equality and hashing on its (id, chang) pair, so two separately built IDs
 * with the same numbers compare equal and can find each other as dictionary or set keys.
 */
namespace zenrelin
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="ChangeCondition")]
    public class ChangeCondition : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Type, Para1 and Para2 are stored independently; nothing here ties the parameters to the
        /// type, so any combination round-trips unchanged.
        /// </summary>
        private EvalueInit _Type = new EvalueInit();
        private EvalueInit _Para1 = new EvalueInit();
        private EvalueInit _Para2 = new EvalueInit();

        [ProtoMember(1, IsRequired=true, Name="Type", DataFormat=DataFormat.TwosComplement)]
        public int Type
        {
            get
            {
                return this._Type.m_value;
            }
            set
            {
                this._Type.m_value = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="Para1", DataFormat=DataFormat.TwosComplement)]
        public int Para1
        {
            get
            {
                return this._Para1.m_value;
            }
            set
            {
                this._Para1.m_value = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="Para2", DataFormat=DataFormat.TwosComplement)]
        public int Para2
        {
            get
            {
                return this._Para2.m_value;
            }
            set
            {
                this._Para2.m_value = value;
            }
        }

        /// <summary>
        /// Unknown tags read from the wire are kept in extensionObject and written back out; the
        /// store is allocated only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name="HorseChageID")]
    public class HorseChageID : IExtensible
    {
        private IExtension extensionObject;
        private EvalueInit _id = new EvalueInit();
        private EvalueInit _chang = new EvalueInit();

        /// <summary>
        /// Parameterless path for protobuf-net to build an instance before filling id and chang
        /// from the wire; the field initializers still run, so both holders exist.
        /// </summary>
        public HorseChageID()
        {
        }

        /// <summary>
        /// The parameters shadow the backing field names, so the this.id and this.chang assignments
        /// go through the properties and store into the EvalueInit holders rather than replacing
        /// them.
        /// </summary>
        public HorseChageID(int _id, int _chang)
        {
            this.id = _id;
            this.chang = _chang;
        }

        [ProtoMember(2, IsRequired=true, Name="chang", DataFormat=DataFormat.TwosComplement)]
        public int chang
        {
            get
            {
                return this._chang.m_value;
            }
            set
            {
                this._chang.m_value = value;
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

        /// <summary>
        /// Combines the pair as id * 1000 + chang, so id 12 with chang 3 gives 12003. Pairs can
        /// collide: (1, 1000) and (2, 0) both give 2000. That only costs lookup speed, because
        /// Equals still compares both parts, and equal pairs always produce equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.id * 1000 + this.chang;
        }

        /// <summary>
        /// Compares both parts by value. obj must not be null, because obj.id is read without a
        /// check; the object overload screens out null and other types before calling here.
        /// </summary>
        public bool Equals(HorseChageID obj)
        {
            return obj.id == this.id && obj.chang == this.chang;
        }

        /// <summary>
        /// Returns false for null and for any object that is not a HorseChageID, then defers to the
        /// typed comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            HorseChageID other = obj as HorseChageID;
            if (other == null)
            {
                return false;
            }
            return this.Equals(other);
        }
    }

    [Serializable, ProtoContract(Name="ResHorseChange")]
    public class ResHorseChange : IExtensible
    {
        /// <summary>
        /// Not initialized, so ID is null until it is set or deserialized; code that hashes or
        /// compares it has to handle that.
        /// </summary>
        private HorseChageID _ID;
        private string _Name;
        private string _Model;
        private IExtension extensionObject;
        private EvalueInit _Front = new EvalueInit();
        private readonly List<ChangeCondition> _Chang = new List<ChangeCondition>();
        private EvalueInit _Skill = new EvalueInit();
        private EvalueInit _IQ = new EvalueInit();
        private EvalueInit _Ratio = new EvalueInit();
        /// <summary>
        /// The float lives in an EvalueFloat. Tag 9 uses FixedSize, so it is always written as a
        /// 4-byte IEEE value whatever its magnitude.
        /// </summary>
        private EvalueFloat _ModelSize0 = new EvalueFloat();

        [ProtoMember(3, IsRequired=true, Name="Front", DataFormat=DataFormat.TwosComplement)]
        public int Front
        {
            get
            {
                return this._Front.m_value;
            }
            set
            {
                this._Front.m_value = value;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="Skill", DataFormat=DataFormat.TwosComplement)]
        public int Skill
        {
            get
            {
                return this._Skill.m_value;
            }
            set
            {
                this._Skill.m_value = value;
            }
        }

        [ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.Default)]
        public HorseChageID ID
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

        [ProtoMember(2, IsRequired=true, Name="Name", DataFormat=DataFormat.Default)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        /// <summary>
        /// Get-only and appended to during deserialization; it is not required, so an empty list
        /// writes nothing under tag 4.
        /// </summary>
        [ProtoMember(4, Name="Chang", DataFormat=DataFormat.Default)]
        public List<ChangeCondition> Chang
        {
            get
            {
                return this._Chang;
            }
        }

        [ProtoMember(7, IsRequired=true, Name="Ratio", DataFormat=DataFormat.TwosComplement)]
        public int Ratio
        {
            get
            {
                return this._Ratio.m_value;
            }
            set
            {
                this._Ratio.m_value = value;
            }
        }

        [ProtoMember(8, IsRequired=true, Name="Model", DataFormat=DataFormat.Default)]
        public string Model
        {
            get
            {
                return this._Model;
            }
            set
            {
                this._Model = value;
            }
        }

        [ProtoMember(6, IsRequired=true, Name="IQ", DataFormat=DataFormat.TwosComplement)]
        public int IQ
        {
            get
            {
                return this._IQ.m_value;
            }
            set
            {
                this._IQ.m_value = value;
            }
        }

        [ProtoMember(9, IsRequired=true, Name="ModelSize0", DataFormat=DataFormat.FixedSize)]
        public float ModelSize0
        {
            get
            {
                return this._ModelSize0.m_value;
            }
            set
            {
                this._ModelSize0.m_value = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
