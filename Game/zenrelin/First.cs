/*
 * Two-field protobuf-net message pairing a required id with a required num, each kept in an
 * EvalueInit, with an extension slot so undeclared fields survive a read-write round trip.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"First")]
    public class First : IExtensible
    {
        public First() { }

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
        /// protobuf-net reaches the extension slot only through this explicit interface member.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
