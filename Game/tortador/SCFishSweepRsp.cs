/*
 * Declares a protobuf-net message whose only field is a repeated integer list, tag 1.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFishSweepRsp")]
    public class SCFishSweepRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Get-only and never null. Each element is written as a separate tag-and-varint pair,
        /// since packing is not enabled.
        /// </summary>
        private readonly List<int> _fishIDs = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"fishIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> fishIDs
        {
            get { return _fishIDs; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
