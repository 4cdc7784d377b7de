/*
 * Wraps a repeated list of wing_Expinfo messages as protobuf field 1, the only content of this
 * message.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"wing_Explst")]
    public class wing_Explst : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no setter and is never null. On deserialization protobuf-net adds decoded entries to
        /// this existing list, so reading into an instance that already holds entries appends to
        /// them.
        /// </summary>
        private readonly List<wing_Expinfo> _exps = new List<wing_Expinfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"exps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<wing_Expinfo> exps
        {
            get { return _exps; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
