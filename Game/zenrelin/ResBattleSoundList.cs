/*
 * Wraps a repeated list of ResBattleSound entries as protobuf field 1, so the whole collection is
 * read or written as one message.
 */
namespace zenrelin {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResBattleSoundList")]
    public class ResBattleSoundList : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The list is readonly and created with the object, so it is never null; entries keep the
        /// order in which they were read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResBattleSound> _list = new global::System.Collections.Generic.List<ResBattleSound>();
		[global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResBattleSound> list {
            get { return _list; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
