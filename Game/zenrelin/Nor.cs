/*
 * Protobuf-net message with a required id and a required num, both written even at 0 and stored
 * through EvalueInit wrappers, plus an extension slot for fields it does not declare.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"Nor")]
    public class Nor : IExtensible
    {
        public Nor() { }

        private EvalueInit _id = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }

        private EvalueInit _num = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }

        /// <summary>
        /// Explicit interface member protobuf-net uses to get or lazily create the unknown-field
        /// store.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
