/*
 * Carries two repeated lists, activeTitle entries and condValue entries, plus three ints: current,
 * hide and timeout. protobuf-net appends list entries into the readonly lists and sets the ints
 * through their setters.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTitleInfoRsp")]
    public class SCTitleInfoRsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null. An empty list writes nothing, and merging into an existing
        /// instance appends rather than clears.
        /// </summary>
        private readonly List<activeTitle> _actived = new List<activeTitle>();
        [global::ProtoBuf.ProtoMember(1, Name=@"actived", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<activeTitle> actived
        {
            get { return _actived; }
        }
        /// <summary>
        /// A separate repeated field 2. Its entries keep wire order, and this type makes no link
        /// between them and the entries of actived.
        /// </summary>
        private readonly List<condValue> _values = new List<condValue>();
        [global::ProtoBuf.ProtoMember(2, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<condValue> values
        {
            get { return _values; }
        }
        /// <summary>
        /// current, hide and timeout are plain ints in fields 3 to 5. Each omits 0, so 0 and a
        /// missing value look the same on receipt.
        /// </summary>
        private int _current;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"current", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int current
        {
            get { return _current; }
            set { _current = value; }
        }
        private int _hide;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hide
        {
            get { return _hide; }
            set { _hide = value; }
        }
        private int _timeout;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
