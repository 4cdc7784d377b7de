/*
 * Wraps a repeated list of SCPhalanxSpaceUpRsp entries under tag 1 as a protobuf-net contract; the
 * list is created with the object and filled in place by the deserializer.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPhalanxAutoSpaceUpRsp")]
    public class SCPhalanxAutoSpaceUpRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly with no setter, so results is never null and is empty when nothing was sent.
        /// </summary>
        private readonly List<SCPhalanxSpaceUpRsp> _results = new List<SCPhalanxSpaceUpRsp>();
        [global::ProtoBuf.ProtoMember(1, Name=@"results", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SCPhalanxSpaceUpRsp> results
        {
            get { return _results; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
