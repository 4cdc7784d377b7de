/*
 * Wraps a repeated ResMonsterModel list as protobuf field 1, so the whole collection is read or
 * written as one message; unknown fields go to the extension object.
 */
namespace zenrelin {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMonsterModelList")]
    public class ResMonsterModelList : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The list is readonly and created with the object, so callers always get the same
        /// non-null list, empty when no entries were read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResMonsterModel> _list = new global::System.Collections.Generic.List<ResMonsterModel>();
		[global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResMonsterModel> list {
            get { return _list; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
