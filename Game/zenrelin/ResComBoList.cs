/*
 * Wraps a repeated ResCombo list as protobuf field 1, so the whole collection travels as one
 * message, with unknown fields kept in the extension object.
 */
namespace zenrelin {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResComBoList")]
    public class ResComBoList : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The deserializer appends to this existing list; it is never null and stays empty when no
        /// entries are read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResCombo> _list = new global::System.Collections.Generic.List<ResCombo>();
		[global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResCombo> list {
            get { return _list; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
