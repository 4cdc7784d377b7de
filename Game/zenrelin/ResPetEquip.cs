/*
 * Protobuf-net row with an ID, fxpos and exp held as integers in EvalueInit wrappers, two plain
 * strings fxname and fxboneName, and a repeated ext list of ResPetEquipEx entries. ResPetEquipList
 * collects rows of this type, and each ResPetEquipEx in turn carries its own pet list and rascore.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResPetEquip")]
    public class ResPetEquip : IExtensible
    {
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        /// <summary>
        /// Nested entries are length-delimited sub-messages. With no setter, protobuf-net adds each
        /// one to this preallocated list in wire order.
        /// </summary>
        private readonly List<ResPetEquipEx> _ext = new List<ResPetEquipEx>();
        [ProtoMember(2, Name = @"ext", DataFormat = DataFormat.Default)]
        public List<ResPetEquipEx> ext
        {
            get { return _ext; }
        }

        /// <summary>
        /// fxname and fxboneName start as null and stay so until they are assigned or read from
        /// data.
        /// </summary>
        private string _fxname;
        [ProtoMember(3, IsRequired = true, Name = @"fxname", DataFormat = DataFormat.Default)]
        public string fxname
        {
            get { return _fxname; }
            set { _fxname = value; }
        }

        private EvalueInit _fxpos = new EvalueInit();
        [ProtoMember(4, IsRequired = true, Name = @"fxpos", DataFormat = DataFormat.TwosComplement)]
        public int fxpos
       {
            get { return _fxpos.m_value; }
            set { _fxpos.m_value = value; }
        }

        private string _fxboneName;
        [ProtoMember(5, IsRequired = true, Name = @"fxboneName", DataFormat = DataFormat.Default)]
        public string fxboneName
        {
            get { return _fxboneName; }
            set { _fxboneName = value; }
        }

        private EvalueInit _exp = new EvalueInit();
        [ProtoMember(6, IsRequired = true, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        public int exp
       {
            get { return _exp.m_value; }
            set { _exp.m_value = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
