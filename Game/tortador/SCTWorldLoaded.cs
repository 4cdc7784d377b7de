/*
 * Protobuf-net message wrapping one optional nested TWorldStatus under tag 1. SCTWorldSync has the
 * same layout, so the same bytes decode into either.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldLoaded")]
    public class SCTWorldLoaded : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null when tag 1 is missing from the input, so callers must check it.
        /// </summary>
        private TWorldStatus _world;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"world", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TWorldStatus world
        {
            get { return _world; }
            set { _world = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
