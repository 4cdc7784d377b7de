/*
 * Declares protobuf-net contracts for mail. MailInfo holds one mail's id, two long values, a text
 * id, an int read flag, a list of strings and a list of reward items. SCMailInfoRsp carries a list
 * of MailInfo, SCMailNewMailRsp wraps a single one, and CSMailReadedReq carries only a mail_id
 * under the same field number and int encoding that MailInfo uses, so an id copies across
 * unchanged. Each class keeps an extension store for unrecognised fields.
 */
namespace tortador
{

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"MailInfo")]
	public partial class MailInfo : ProtoBuf.IExtensible
	{
		public MailInfo() {}
		
		private int _mail_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mail_id
		{
			get { return _mail_id; }
			set { _mail_id = value; }
		}
		/// <summary>
		/// Required 64-bit varint, written even when zero.
		/// </summary>
		private long _datesec;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"datesec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long datesec
		{
			get { return _datesec; }
			set { _datesec = value; }
		}
		private int _textid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"textid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int textid
		{
			get { return _textid; }
			set { _textid = value; }
		}
		/// <summary>
		/// An int rather than a bool, required, so every value including 0 is always sent.
		/// </summary>
		private int _isreaded;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isreaded", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int isreaded
		{
			get { return _isreaded; }
			set { _isreaded = value; }
		}
		/// <summary>
		/// Repeated strings, each written as its own length-prefixed field 5 entry. Order is
		/// preserved on read, and an empty list writes nothing.
		/// </summary>
		private readonly System.Collections.Generic.List<string> _str_list = new System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(5, Name=@"str_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<string> str_list
		{
			get { return _str_list; }
		}
		private readonly System.Collections.Generic.List<mailitems> _rewarditems = new System.Collections.Generic.List<mailitems>();
		[global::ProtoBuf.ProtoMember(6, Name=@"rewarditems", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<mailitems> rewarditems
		{
			get { return _rewarditems; }
		}
		/// <summary>
		/// Optional long defaulting to 0. A zero is not sent, so an unset readtime and an explicit
		/// 0 read back alike.
		/// </summary>
		private long _readtime = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"readtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long readtime
		{
			get { return _readtime; }
			set { _readtime = value; }
		}
		/// <summary>
		/// Optional int with default 0 that, like readtime, is only written when non-zero.
		/// </summary>
		private int _ext = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ext", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ext
		{
			get { return _ext; }
			set { _ext = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCMailInfoRsp")]
	public partial class SCMailInfoRsp : ProtoBuf.IExtensible
	{
		public SCMailInfoRsp() {}
		
		/// <summary>
		/// Getter-only list filled by appending one MailInfo per field 1 record; reading into an
		/// existing instance adds to, rather than replaces, its mails.
		/// </summary>
		private readonly System.Collections.Generic.List<MailInfo> _mails = new System.Collections.Generic.List<MailInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<MailInfo> mails
		{
			get { return _mails; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CSMailReadedReq")]
	public partial class CSMailReadedReq : ProtoBuf.IExtensible
	{
		public CSMailReadedReq() {}
		
		private int _mail_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mail_id
		{
			get { return _mail_id; }
			set { _mail_id = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCMailNewMailRsp")]
	public partial class SCMailNewMailRsp : ProtoBuf.IExtensible
	{
		public SCMailNewMailRsp() {}
		
		/// <summary>
		/// Required but uninitialised: a new SCMailNewMailRsp holds null here until the mail is
		/// assigned or read.
		/// </summary>
		private MailInfo _new_mailinfo;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"new_mailinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public MailInfo new_mailinfo
		{
			get { return _new_mailinfo; }
			set { _new_mailinfo = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
