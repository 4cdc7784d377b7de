/*
 * Holds one battle sound entry read from protobuf data: an integer ID, separate male and female
 * lists of sound names, and a play rate. The two int values live inside EvalueInit objects, and
 * the properties only read and write their m_value. The string lists are get-only, so protobuf-net
 * fills them in place during deserialization. Fields the contract does not name are kept in the
 * extension object.
 */
namespace zenrelin {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResBattleSound")]
    public class ResBattleSound : global::ProtoBuf.IExtensible {
        //可随机音效ID
        private EvalueInit _ID = new EvalueInit();
        /// <summary>
        /// IsRequired makes protobuf-net write this tag even when the value is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        //男声列表
        private readonly global::System.Collections.Generic.List<string> _MaleSound = new global::System.Collections.Generic.List<string>();
		/// <summary>
		/// This list is get-only and created with the object, so it is never null; callers and the
		/// deserializer both add to this same list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"MaleSound", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> MaleSound {
            get { return _MaleSound; }
        }
        
        //女声列表
        private readonly global::System.Collections.Generic.List<string> _FemaleSound = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(3, Name = @"FemaleSound", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> FemaleSound {
            get { return _FemaleSound; }
        }
        
        //播放概率，单位 1/10000
        private EvalueInit _PlayRate = new EvalueInit();
        /// <summary>
        /// The value is stored as a plain int with no scaling, so the 1/10000 unit is applied by
        /// whatever code reads it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"PlayRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PlayRate {
            get { return _PlayRate.m_value; }
            set { _PlayRate.m_value = value; }
        }
        /// <summary>
        /// This holds fields with unknown tags so they survive a read-and-write round trip;
        /// GetExtensionObject creates it on demand only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
