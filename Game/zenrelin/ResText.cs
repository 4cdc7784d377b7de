/*
 * Holds one text entry read from protobuf data: an integer ID and two strings, text and
 * constantText.
 */
namespace zenrelin {
    //玩法文本相关配置
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResText")]
    public class ResText : global::ProtoBuf.IExtensible {
        //ID
        private EvalueInit _ID = new EvalueInit();
        /// <summary>
        /// Only the ID goes through EvalueInit; the two strings are plain fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        //文本
        private string _text;
        /// <summary>
        /// Both strings start null and stay null unless they are set or deserialized, so a reader
        /// should not assume an empty string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string text {
            get { return _text; }
            set { _text = value; }
        }
        //常量文本
        private string _constantText;
        /// <summary>
        /// constantText is kept beside text with no link between them in this class; the code that
        /// reads the entry decides which one it uses.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"constantText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string constantText {
            get { return _constantText; }
            set { _constantText = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
