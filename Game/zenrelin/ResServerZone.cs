/*
 * Protobuf-net row with ten required fields. ID, sort and isDefault are integers in EvalueInit
 * wrappers; appName, title, ip, timeZone, domain, updateUrl and noticeUrl are seven strings held
 * directly. ResServerZoneList collects these rows. Properties pass values straight through with no
 * parsing or validation, so ip, timeZone and the URL fields reach callers exactly as encoded.
 */
using ProtoBuf;
using UnityEngine;

namespace zenrelin
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"ResServerZone")]
    public class ResServerZone : ProtoBuf.IExtensible
    {
        private EvalueInit _ID = new EvalueInit();
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        /// <summary>
        /// Strings start as null and are written as length-prefixed UTF-8 once set. Reading one
        /// that was never set or loaded returns null.
        /// </summary>
        private string _appName;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"appName", DataFormat = ProtoBuf.DataFormat.Default)]
        public string appName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        private string _title;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"title", DataFormat = ProtoBuf.DataFormat.Default)]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// sort is just a stored integer; nothing in this class orders rows by it.
        /// </summary>
        private EvalueInit _sort = new EvalueInit();
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"sort", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int sort
        {
            get { return _sort.m_value; }
            set { _sort.m_value = value; }
        }

        private string _ip;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"ip", DataFormat = ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        private string _timeZone;
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"timeZone", DataFormat = ProtoBuf.DataFormat.Default)]
        public string timeZone
        {
            get { return _timeZone; }
            set { _timeZone = value; }
        }

        /// <summary>
        /// isDefault is an integer on the wire, not a bool, so any value can arrive here and
        /// callers decide how to read it.
        /// </summary>
        private EvalueInit _isDefault = new EvalueInit();
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"isDefault", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int isDefault
        {
            get { return _isDefault.m_value; }
            set { _isDefault.m_value = value; }
        }

        private string _domain;
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"domain", DataFormat = ProtoBuf.DataFormat.Default)]
        public string domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        private string _updateUrl;
        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"updateUrl", DataFormat = ProtoBuf.DataFormat.Default)]
        public string updateUrl
        {
            get { return _updateUrl; }
            set { _updateUrl = value; }
        }

        private string _noticeUrl;
        [ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"noticeUrl", DataFormat = ProtoBuf.DataFormat.Default)]
        public string noticeUrl
        {
            get { return _noticeUrl; }
            set { _noticeUrl = value; }
        }
        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Keeps wire fields with undeclared tags so they are written back out when this object is
        /// serialised again.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
