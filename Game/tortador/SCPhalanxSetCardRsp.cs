/*
 * Returns a list of phalanxSpace entries under tag 1 as a protobuf-net contract.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPhalanxSetCardRsp")]
    public class SCPhalanxSetCardRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and getter-only, so the deserializer appends to this instance and the list is
        /// never null; each entry arrives length-delimited after key byte 0x0A.
        /// </summary>
        private readonly List<phalanxSpace> _spaces = new List<phalanxSpace>();
        [global::ProtoBuf.ProtoMember(1, Name=@"spaces", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<phalanxSpace> spaces
        {
            get { return _spaces; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
