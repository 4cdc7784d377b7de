/*
 * Defines a keyed text resource for protobuf-net. Each ResClientImportValue row pairs an integer
 * ID with a base value string and three further strings, each wrapped in its own ClientImportValue
 * message under tags 3, 4 and 5. ClientImportValue is a one-string message, so those three entries
 * are nested, length-delimited submessages rather than plain strings. ResClientImportValueList
 * gathers rows under tag 1 in a getter-only list that deserialization appends to.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ClientImportValue")]
    public class ClientImportValue : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only payload of the nested message; its tag 1 counts within the submessage and is
        /// independent of the outer row's tags.
        /// </summary>
        private string _value;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResClientImportValue")]
    public class ResClientImportValue : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created with the row, so ID can be read before deserialization sets it.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private string _value;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// zn, oscn and smt start as null references and become non-null only when assigned or read
        /// from data; code reading a row built by hand has to allow for null here.
        /// </summary>
        private ClientImportValue _zn;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"zn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ClientImportValue zn
        {
            get { return _zn; }
            set { _zn = value; }
        }
        private ClientImportValue _oscn;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"oscn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ClientImportValue oscn
        {
            get { return _oscn; }
            set { _oscn = value; }
        }
        private ClientImportValue _smt;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"smt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ClientImportValue smt
        {
            get { return _smt; }
            set { _smt = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResClientImportValueList")]
    public class ResClientImportValueList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and getter-only, so the same list instance lives as long as the object.
        /// </summary>
        private readonly List<ResClientImportValue> _list = new List<ResClientImportValue>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResClientImportValue> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
