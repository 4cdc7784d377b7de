/*
 * Wraps a repeated ResMonster list as protobuf field 1, so the whole collection is read or written
 * as one message; unknown fields go to the extension object.
 */
namespace zenrelin {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMonsterList")]
    public class ResMonsterList : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The list is readonly and never null; the deserializer appends to it in the order the
        /// entries appear.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResMonster> _list = new global::System.Collections.Generic.List<ResMonster>();
		[global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResMonster> list {
            get { return _list; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
