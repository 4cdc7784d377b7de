/*
 * Holds upgrade rows for horses. Each ResHorseUpgrade pairs an ID and a Level with three luck
 * values, an item ID, a cost, a ratio, a score and a NewPro value, all ints stored in EvalueInit
 * holders. ResHorseUpgradeList carries the whole table as repeated tag 1. Nothing here relates the
 * luck fields to each other or enforces a range, so any values round-trip as given.
 */
namespace zenrelin
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="ResHorseUpgrade")]
    public class ResHorseUpgrade : IExtensible
    {
        private IExtension extensionObject;
        private EvalueInit _ID = new EvalueInit();
        private EvalueInit _FailLuck = new EvalueInit();
        private EvalueInit _MaxLuck = new EvalueInit();
        private EvalueInit _ShowLuck = new EvalueInit();
        private EvalueInit _ItemID = new EvalueInit();
        private EvalueInit _Cost = new EvalueInit();
        private EvalueInit _Ratio = new EvalueInit();
        private EvalueInit _Score = new EvalueInit();
        /// <summary>
        /// Inside this class the name NewPro refers to the int property below, not to the NewPro
        /// message type that ResHorse lists; code here that needs that type must write
        /// zenrelin.NewPro.
        /// </summary>
        private EvalueInit _NewPro = new EvalueInit();
        private EvalueInit _Level = new EvalueInit();

        /// <summary>
        /// Tags run from ID at 1 to Level at 10, each used once. Declaration order differs, and
        /// only the tag numbers fix the wire layout.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="MaxLuck", DataFormat=DataFormat.TwosComplement)]
        public int MaxLuck
        {
            get
            {
                return this._MaxLuck.m_value;
            }
            set
            {
                this._MaxLuck.m_value = value;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="ItemID", DataFormat=DataFormat.TwosComplement)]
        public int ItemID
        {
            get
            {
                return this._ItemID.m_value;
            }
            set
            {
                this._ItemID.m_value = value;
            }
        }

        [ProtoMember(8, IsRequired=true, Name="Score", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Written even when 0 because of IsRequired.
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

        [ProtoMember(2, IsRequired=true, Name="FailLuck", DataFormat=DataFormat.TwosComplement)]
        public int FailLuck
        {
            get
            {
                return this._FailLuck.m_value;
            }
            set
            {
                this._FailLuck.m_value = value;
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

        /// <summary>
        /// Encoded as an int varint under tag 9; changing it to the NewPro message type would
        /// change the wire type, and existing data would no longer read.
        /// </summary>
        [ProtoMember(9, IsRequired=true, Name="NewPro", DataFormat=DataFormat.TwosComplement)]
        public int NewPro
        {
            get
            {
                return this._NewPro.m_value;
            }
            set
            {
                this._NewPro.m_value = value;
            }
        }

        [ProtoMember(4, IsRequired=true, Name="ShowLuck", DataFormat=DataFormat.TwosComplement)]
        public int ShowLuck
        {
            get
            {
                return this._ShowLuck.m_value;
            }
            set
            {
                this._ShowLuck.m_value = value;
            }
        }

        [ProtoMember(10, IsRequired=true, Name="Level", DataFormat=DataFormat.TwosComplement)]
        public int Level
        {
            get
            {
                return this._Level.m_value;
            }
            set
            {
                this._Level.m_value = value;
            }
        }

        [ProtoMember(6, IsRequired=true, Name="Cost", DataFormat=DataFormat.TwosComplement)]
        public int Cost
        {
            get
            {
                return this._Cost.m_value;
            }
            set
            {
                this._Cost.m_value = value;
            }
        }

        /// <summary>
        /// Unknown tags read from the wire survive in extensionObject and are re-emitted; the store
        /// exists only after a call with createIfMissing true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name="ResHorseUpgradeList")]
    public class ResHorseUpgradeList : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<ResHorseUpgrade> _list = new List<ResHorseUpgrade>();

        /// <summary>
        /// Get-only, and each deserialized ResHorseUpgrade is appended in wire order, so a reused
        /// list accumulates rows from every read.
        /// </summary>
        [ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
        public List<ResHorseUpgrade> list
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
