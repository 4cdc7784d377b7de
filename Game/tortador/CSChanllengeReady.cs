/*
 * Wire message combining a long hp at tag 1, a nested Possition at tag 2 and a repeated list of
 * ChanllengeReliveInfo at tag 3.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChanllengeReady")]
    public class CSChanllengeReady : global::ProtoBuf.IExtensible
    {
        private long _hp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        /// <summary>
        /// Nested message field: when pos is null, tag 2 is not written, and decoding then leaves
        /// it null.
        /// </summary>
        private Possition _pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Possition pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// The list is readonly and never null. Each entry becomes its own length-delimited tag-3
        /// item, and decoding appends to the list.
        /// </summary>
        private readonly List<ChanllengeReliveInfo> _skill_relives = new List<ChanllengeReliveInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"skill_relives", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ChanllengeReliveInfo> skill_relives
        {
            get { return _skill_relives; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
