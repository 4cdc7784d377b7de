/*
 * Protobuf message with an int weekId (field 1) and a repeated int list dayIds (field 2).
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCasketInfoRsp")]
    public class SCCasketInfoRsp : global::ProtoBuf.IExtensible
    {
        private int _weekId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"weekId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weekId
        {
            get { return _weekId; }
            set { _weekId = value; }
        }
        private readonly List<int> _dayIds = new List<int>();
        /// <summary>
        /// Not packed: each day id is sent as its own tagged varint, so ids 1, 2 and 3 give three
        /// separate field-2 entries; the list is appended to on read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"dayIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> dayIds
        {
            get { return _dayIds; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
