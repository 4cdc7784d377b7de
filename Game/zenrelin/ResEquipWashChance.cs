/*
 * Defines protobuf-net contracts for a table of ResEquipWashChance rows, each with an ID, a cnt
 * value and a repeated integer level field, plus a wrapper that holds the rows as one list under
 * tag 1. The scalar properties read and write the m_value of an EvalueInit holder rather than a
 * plain int. The level list is handed out either as its raw backing list or as the list of an
 * EvalueListInt built from it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

//洗炼机率
namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResEquipWashChance")]
    public class ResEquipWashChance : IExtensible
    {
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private EvalueInit _cnt = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"cnt", DataFormat = DataFormat.TwosComplement)]
        public int cnt
        {
            get { return _cnt.m_value; }
            set { _cnt.m_value = value; }
        }
        private EvalueListInt _levelEvalue = new EvalueListInt();
        private readonly List<int> _level = new List<int>();
        
        [ProtoMember(3, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public List<int> level
        {
            // While _level is empty, the getter returns _level itself, so items added through the
            // property land there. Once _level has items, the first read builds an EvalueListInt
            // from it, and later reads return that holder's list. The holder is rebuilt only while
            // its own count is zero.
            get 
            {
                if (_level.Count == 0)
                    return _level;
                if (_levelEvalue.m_value.Count == 0)
                    _levelEvalue = new EvalueListInt(_level);
                return _levelEvalue.m_value;
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name = @"ResEquipWashChanceList")]
    public class ResEquipWashChanceList : IExtensible
    {

        /// <summary>
        /// The list has no setter, so the serializer appends rows to this readonly instance in the
        /// order they are read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResEquipWashChance> _list = new global::System.Collections.Generic.List<ResEquipWashChance>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<ResEquipWashChance> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
