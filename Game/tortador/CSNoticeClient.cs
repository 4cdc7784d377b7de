/*
 * Pairs a list of long dst_rid values with one NoticeClient sub-message: the list is written as
 * repeated field 1, one tag per element since it is not packed, and info as length-prefixed field
 * 2.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNoticeClient")]
    public class CSNoticeClient : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the list is never null; decoded values are added to it
        /// in wire order, and an empty list writes nothing.
        /// </summary>
        private readonly List<long> _dst_rid = new List<long>();
        [global::ProtoBuf.ProtoMember(1, Name=@"dst_rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> dst_rid
        {
            get { return _dst_rid; }
        }
        private NoticeClient _info;
        /// <summary>
        /// A null info is skipped when writing and stays null after reading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NoticeClient info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
