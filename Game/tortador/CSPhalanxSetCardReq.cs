/*
 * Sends a batch of setCardArgs entries as repeated embedded messages under field 1; each entry is
 * written with its own tag and length prefix, in list order.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPhalanxSetCardReq")]
    public class CSPhalanxSetCardReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null; protobuf-net appends decoded entries, so merging into an existing instance
        /// adds to what it already holds.
        /// </summary>
        private readonly List<setCardArgs> _sets = new List<setCardArgs>();
        [global::ProtoBuf.ProtoMember(1, Name=@"sets", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<setCardArgs> sets
        {
            get { return _sets; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
