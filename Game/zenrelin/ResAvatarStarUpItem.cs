/*
 * Protobuf-net row with an ID, quality, score, addbuff and nextbuff, all required integers in
 * EvalueInit wrappers. It also has a repeated strongcost list of ResAvatarStarUpCost entries.
 * ResAvatarStarUpList collects rows of this type, and the scalar properties pass reads and writes
 * straight through to each wrapper's m_value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResAvatarStarUpItem")]
    public class ResAvatarStarUpItem : IExtensible
    {
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private EvalueInit _quality = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }

        private EvalueInit _score = new EvalueInit();
        [ProtoMember(3, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }

        /// <summary>
        /// The list is created once and never replaced. Because it has no setter, protobuf-net
        /// fills it by adding to the instance the getter returns, and callers change it through
        /// Clear and Add. It is not marked required, so an empty list writes nothing.
        /// </summary>
        private readonly List<ResAvatarStarUpCost> _strongcost = new List<ResAvatarStarUpCost>();
        [ProtoMember(4, Name = @"strongcost", DataFormat = DataFormat.Default)]
        public List<ResAvatarStarUpCost> strongcost
        {
            get { return _strongcost; }
        }

        private EvalueInit _addbuff = new EvalueInit();
        [ProtoMember(5, IsRequired = true, Name = @"addbuff", DataFormat = DataFormat.TwosComplement)]
        public int addbuff
        {
            get { return _addbuff.m_value; }
            set { _addbuff.m_value = value; }
        }

        private EvalueInit _nextbuff = new EvalueInit();
        [ProtoMember(6, IsRequired = true, Name = @"nextbuff", DataFormat = DataFormat.TwosComplement)]
        public int nextbuff
        {
            get { return _nextbuff.m_value; }
            set { _nextbuff.m_value = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
