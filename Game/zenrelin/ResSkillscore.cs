/*
 * Holds one skill score entry, made of an ID and a repeated roleskill int list, plus
 * ResSkillscoreList to carry many entries as one protobuf-net message. ID sits in an EvalueInit.
 * roleskill serves its raw list until that list has items, and then serves an EvalueListInt built
 * from it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResSkillscore")]
    public class ResSkillscore : IExtensible
    {
        public ResSkillscore() { }

        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private readonly List<int> _roleskill = new List<int>();
        private EvalueListInt _roleskillEvalue = new EvalueListInt();
        [ProtoMember(2, Name = @"roleskill", DataFormat = DataFormat.TwosComplement)]
        public List<int> roleskill
        {
            get 
            {
                // The empty raw list is returned itself, and it is where deserialized items for
                // field 2 get added.
                if (_roleskill.Count == 0)
                    return _roleskill;

                if (_roleskillEvalue.m_value.Count == 0)
                {
                    // The first read after items arrive builds the wrapper from _roleskill. Later
                    // reads return its m_value, and the wrapper is rebuilt only when that list is
                    // empty.
                    _roleskillEvalue = new EvalueListInt(_roleskill);
                }

                return _roleskillEvalue.m_value; 
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"ResSkillscoreList")]
    public class ResSkillscoreList : IExtensible
    {
        public ResSkillscoreList() { }

        /// <summary>
        /// Readonly and getter-only, so deserializing into an existing object appends entries to
        /// this same list.
        /// </summary>
        private readonly List<ResSkillscore> _list = new List<ResSkillscore>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<ResSkillscore> list
        {
            get { return _list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

}
