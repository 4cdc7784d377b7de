/*
 * Protobuf-net row with an integer ID, a repeated item list of PrizeItem entries and a single
 * required PrizeItem ex. ResTigerVsDragonItemList collects these rows.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResTigerVsDragonItem")]
    public class ResTigerVsDragonItem : IExtensible
    {
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private readonly List<PrizeItem> _item = new List<PrizeItem>();
        [ProtoMember(2, Name = @"item", DataFormat = DataFormat.Default)]
        public List<PrizeItem> item
        {
            get { return _item; }
        }

        /// <summary>
        /// Starts null, unlike the item list, which exists from construction. Code that reads ex
        /// before it is assigned or loaded gets null and must check for it.
        /// </summary>
        private PrizeItem _ex = null;
        [ProtoMember(3, IsRequired = true, Name = @"ex", DataFormat = DataFormat.Default)]
        public PrizeItem ex
        {
            get { return _ex; }
            set { _ex = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
