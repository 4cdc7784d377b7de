/*
 * Describes one horse configuration record, and the table that holds many of them, as protobuf-net
 * contracts. Every integer attribute lives in its own EvalueInit holder and is read or written
 * through that holder's m_value, so the properties keep no int fields of their own. Strings sit in
 * plain fields. The three repeated fields, Call, New and Sound, are get-only lists created with
 * the object. ResHorseList wraps a sequence of these records under tag 1, so a whole table is read
 * by deserializing one ResHorseList, and both classes implement IExtensible so fields this
 * contract does not know survive a read-and-write round trip.
 */
namespace zenrelin
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="ResHorse")]
    public class ResHorse : IExtensible
    {
        /// <summary>
        /// The string fields have no initializer, so Name, describe, Icon, AnimalNamePre and Icon1
        /// read as null until they are set or deserialized.
        /// </summary>
        private string _Name;
        private string _describe;
        private string _Icon;
        private string _AnimalNamePre;
        private string _Icon1;
        /// <summary>
        /// Holds unknown wire fields for protobuf-net and stays null until GetExtensionObject is
        /// asked to create it.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Each integer attribute gets its own EvalueInit created here, so every property below can
        /// dereference its holder without a null check; setting one of these to null would make
        /// both the getter and the setter of that property throw.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
        /// <summary>
        /// The list objects are readonly and created once, so callers and the deserializer add to
        /// the same instance rather than replacing it.
        /// </summary>
        private readonly List<HorseCallCondition> _Call = new List<HorseCallCondition>();
        private EvalueInit _MinQuality = new EvalueInit();
        private EvalueInit _MaxQuality = new EvalueInit();
        private EvalueInit _MinStar = new EvalueInit();
        private EvalueInit _MaxStar = new EvalueInit();
        private EvalueInit _LevelNum = new EvalueInit();
        private EvalueInit _MaxHP = new EvalueInit();
        private EvalueInit _Attack = new EvalueInit();
        private EvalueInit _Defense = new EvalueInit();
        private EvalueInit _MagicDefense = new EvalueInit();
        private EvalueInit _Hit = new EvalueInit();
        private EvalueInit _Dodge = new EvalueInit();
        private EvalueInit _Crit = new EvalueInit();
        private EvalueInit _Score = new EvalueInit();
        private EvalueInit _UpgradeNum = new EvalueInit();
        private readonly List<NewPro> _New = new List<NewPro>();
        private readonly List<string> _Sound = new List<string>();
        private EvalueInit _Speed = new EvalueInit();
        private EvalueInit _SitDown = new EvalueInit();
        private EvalueInit _Open = new EvalueInit();

        /// <summary>
        /// Get-only list: protobuf-net fills it by calling Add on the existing list, so
        /// deserializing into an object that already has entries appends to them instead of
        /// replacing them. It is not required, so an empty list writes nothing.
        /// </summary>
        [ProtoMember(4, Name="Call", DataFormat=DataFormat.Default)]
        public List<HorseCallCondition> Call
        {
            get
            {
                return this._Call;
            }
        }

        /// <summary>
        /// Tag numbers, not declaration order, decide the wire layout. The members here use tags 1
        /// through 26, each once, so a new field needs a tag above 26 and an existing tag must
        /// never be reused for another meaning.
        /// </summary>
        [ProtoMember(8, IsRequired=true, Name="MaxStar", DataFormat=DataFormat.TwosComplement)]
        public int MaxStar
        {
            get
            {
                // The value lives only in the holder's m_value. MinStar (tag 7) and MaxStar (tag
                // 8) are stored independently, and nothing here checks that MinStar is at most
                // MaxStar.
                return this._MaxStar.m_value;
            }
            set
            {
                this._MaxStar.m_value = value;
            }
        }

        /// <summary>
        /// TwosComplement writes the value as a plain varint: 300 takes two bytes, while a negative
        /// such as -1 is sign-extended to 64 bits and takes ten.
        /// </summary>
        [ProtoMember(6, IsRequired=true, Name="MaxQuality", DataFormat=DataFormat.TwosComplement)]
        public int MaxQuality
        {
            get
            {
                return this._MaxQuality.m_value;
            }
            set
            {
                this._MaxQuality.m_value = value;
            }
        }

        [ProtoMember(9, IsRequired=true, Name="LevelNum", DataFormat=DataFormat.TwosComplement)]
        public int LevelNum
        {
            get
            {
                return this._LevelNum.m_value;
            }
            set
            {
                this._LevelNum.m_value = value;
            }
        }

        /// <summary>
        /// Each element is a nested NewPro message written as its own tag-19 entry.
        /// </summary>
        [ProtoMember(19, Name="New", DataFormat=DataFormat.Default)]
        public List<NewPro> New
        {
            get
            {
                return this._New;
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

        [ProtoMember(18, IsRequired=true, Name="UpgradeNum", DataFormat=DataFormat.TwosComplement)]
        public int UpgradeNum
        {
            get
            {
                return this._UpgradeNum.m_value;
            }
            set
            {
                this._UpgradeNum.m_value = value;
            }
        }

        [ProtoMember(15, IsRequired=true, Name="Dodge", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(10, IsRequired=true, Name="MaxHP", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(3, IsRequired=true, Name="describe", DataFormat=DataFormat.Default)]
        public string describe
        {
            get
            {
                return this._describe;
            }
            set
            {
                this._describe = value;
            }
        }

        /// <summary>
        /// IsRequired makes protobuf-net write this tag even when the value is 0, instead of
        /// omitting it as a default.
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

        [ProtoMember(16, IsRequired=true, Name="Crit", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(11, IsRequired=true, Name="Attack", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(14, IsRequired=true, Name="Hit", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(17, IsRequired=true, Name="Score", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(22, IsRequired=true, Name="Speed", DataFormat=DataFormat.TwosComplement)]
        public int Speed
        {
            get
            {
                return this._Speed.m_value;
            }
            set
            {
                this._Speed.m_value = value;
            }
        }

        [ProtoMember(26, IsRequired=true, Name="Open", DataFormat=DataFormat.TwosComplement)]
        public int Open
        {
            get
            {
                return this._Open.m_value;
            }
            set
            {
                this._Open.m_value = value;
            }
        }

        /// <summary>
        /// Repeated strings under tag 21: each string is a separate entry, and the list keeps the
        /// order in which entries were read.
        /// </summary>
        [ProtoMember(21, Name="Sound", DataFormat=DataFormat.Default)]
        public List<string> Sound
        {
            get
            {
                return this._Sound;
            }
        }

        [ProtoMember(7, IsRequired=true, Name="MinStar", DataFormat=DataFormat.TwosComplement)]
        public int MinStar
        {
            get
            {
                return this._MinStar.m_value;
            }
            set
            {
                this._MinStar.m_value = value;
            }
        }

        [ProtoMember(12, IsRequired=true, Name="Defense", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(20, IsRequired=true, Name="Icon", DataFormat=DataFormat.Default)]
        public string Icon
        {
            get
            {
                return this._Icon;
            }
            set
            {
                this._Icon = value;
            }
        }

        [ProtoMember(23, IsRequired=true, Name="AnimalNamePre", DataFormat=DataFormat.Default)]
        public string AnimalNamePre
        {
            get
            {
                return this._AnimalNamePre;
            }
            set
            {
                this._AnimalNamePre = value;
            }
        }

        [ProtoMember(24, IsRequired=true, Name="SitDown", DataFormat=DataFormat.TwosComplement)]
        public int SitDown
        {
            get
            {
                return this._SitDown.m_value;
            }
            set
            {
                this._SitDown.m_value = value;
            }
        }

        [ProtoMember(25, IsRequired=true, Name="Icon1", DataFormat=DataFormat.Default)]
        public string Icon1
        {
            get
            {
                return this._Icon1;
            }
            set
            {
                this._Icon1 = value;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="MinQuality", DataFormat=DataFormat.TwosComplement)]
        public int MinQuality
        {
            get
            {
                return this._MinQuality.m_value;
            }
            set
            {
                this._MinQuality.m_value = value;
            }
        }

        [ProtoMember(13, IsRequired=true, Name="MagicDefense", DataFormat=DataFormat.TwosComplement)]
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
        /// protobuf-net calls this to reach extension storage. With createIfMissing false it can
        /// return null when no unknown fields were read; with true it allocates the store into
        /// extensionObject by reference.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Root message for the horse table: all records arrive as repeated tag-1 entries in wire
    /// order.
    /// </summary>
    [Serializable, ProtoContract(Name="ResHorseList")]
    public class ResHorseList : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<ResHorse> _list = new List<ResHorse>();

        /// <summary>
        /// Get-only and appended to during deserialization, so reading a second stream into the
        /// same ResHorseList concatenates both tables.
        /// </summary>
        [ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
        public List<ResHorse> list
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
