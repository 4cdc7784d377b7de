/*
 * Protobuf-net entry with index and num integers, a repeated pet list of integers, and a float
 * rascore kept in an EvalueFloat wrapper. ResPetEquip holds a list of these.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResPetEquipEx")]
    public class ResPetEquipEx : IExtensible
    {
        private EvalueInit _index = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
       {
            get { return _index.m_value; }
            set { _index.m_value = value; }
        }

        private EvalueInit _num = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
       {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }

        private readonly List<int> _pet = new List<int>();
        private EvalueListInt _petEvalue = new EvalueListInt();
        [ProtoMember(3, Name = @"pet", DataFormat = DataFormat.TwosComplement)]
        public List<int> pet
        {
            // While _pet is empty, the getter hands out _pet itself, so protobuf-net appends
            // decoded values there. Once _pet has items, the first read that finds _petEvalue's
            // list empty builds a new EvalueListInt from _pet. That read and all later ones return
            // _petEvalue's list instead of _pet. Adding to the returned list while _pet is still
            // empty writes into _pet.
            get
            {
                if (_pet.Count == 0)
                    return _pet;
                else
                {
                    if (_petEvalue.m_value.Count == 0)
                        _petEvalue = new EvalueListInt(_pet);
                    return _petEvalue.m_value;
                }
            }
        }

        private EvalueFloat _rascore = new EvalueFloat();
        [ProtoMember(4, IsRequired = true, Name = @"rascore", DataFormat = DataFormat.FixedSize)]
        public float rascore
       {
            get { return _rascore.m_value; }
            set { _rascore.m_value = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
