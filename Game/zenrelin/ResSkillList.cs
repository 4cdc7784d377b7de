/*
 * Wraps a repeated ResSkill list as protobuf field 1, so the whole collection is read or written
 * as one message; unknown fields go to the extension object.
 */
namespace zenrelin {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResSkillList")]
    public class ResSkillList : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The list is readonly and never null; it stays empty when the data contains no entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResSkill> _list = new global::System.Collections.Generic.List<ResSkill>();
		[global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSkill> list {
            get { return _list; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
