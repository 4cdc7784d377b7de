/*
 * Wire message of two ints, serverId and time, at tags 1 and 2, followed by six strings at tags 3
 * to 8, all optional. The ints are varints omitted at 0, and the strings are length-prefixed UTF-8
 * omitted when null.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCrashUpdateReq")]
    public class CSCrashUpdateReq : global::ProtoBuf.IExtensible
    {
        private int _serverId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        /// <summary>
        /// time is a 32-bit int sent as a plain varint. A negative value takes ten bytes on the
        /// wire, while any non-negative value needs at most five.
        /// </summary>
        private int _time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// Each string member below follows the same rule: null writes nothing and decodes back as
        /// null, so unset fields cost no bytes.
        /// </summary>
        private string _gameVersion;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gameVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string gameVersion
        {
            get { return _gameVersion; }
            set { _gameVersion = value; }
        }
        private string _sourceVersion;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sourceVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sourceVersion
        {
            get { return _sourceVersion; }
            set { _sourceVersion = value; }
        }
        /// <summary>
        /// Members are matched by tag number, not by name, so the capitalized OsVersion needs no
        /// special handling.
        /// </summary>
        private string _OsVersion;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"OsVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string OsVersion
        {
            get { return _OsVersion; }
            set { _OsVersion = value; }
        }
        private string _mobileBrand;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mobileBrand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mobileBrand
        {
            get { return _mobileBrand; }
            set { _mobileBrand = value; }
        }
        private string _mobileModel;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mobileModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mobileModel
        {
            get { return _mobileModel; }
            set { _mobileModel = value; }
        }
        /// <summary>
        /// lastStack comes last on the wire only because of its tag 8; protobuf-net writes members
        /// in tag order.
        /// </summary>
        private string _lastStack;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"lastStack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string lastStack
        {
            get { return _lastStack; }
            set { _lastStack = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
