/*
 * Defines a single protobuf-net message that pairs an id with a num. Both values are kept in
 * EvalueInit wrappers, and unknown wire fields go to a lazily created extension store.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Reward")]
	public partial class Reward : global::ProtoBuf.IExtensible
	{
		
		private EvalueInit _id = new EvalueInit();
        private EvalueInit _num = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        /// <summary>
        /// IsRequired forces num onto the wire even at zero, and TwosComplement makes a negative
        /// value cost ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
