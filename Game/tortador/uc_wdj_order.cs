/*
 * Holds eleven required string fields forming the tag 23 nested message of SCDiamondOrderRsp.
 * Every field is a string, including those whose names suggest numbers, so the class does no
 * parsing, range check or formatting; values pass through as assigned. All fields are written on
 * each encode and start null, since none has an initializer.
 */
namespace tortador
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="uc_wdj_order")]
	public class uc_wdj_order : global::ProtoBuf.IExtensible
	{
		private string _roleId;
		private string _roleName;
		private string _grade;
		private string _callbackInfo;
		private string _amount;
		private string _serverId;
		private string _notifyUrl;
		private string _cpOrderId;
		private string _accountId;
		private string _signType;
		private string _sign;
		private global::ProtoBuf.IExtension extensionObject;
		
		public uc_wdj_order()
		{
		}
		
		/// <summary>
		/// An empty string still goes out as a key and a zero length, two bytes, because IsRequired
		/// forces the write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleId
		{
			get { return this._roleId; }
			set { this._roleId = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleName
		{
			get { return this._roleName; }
			set { this._roleName = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="grade", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string grade
		{
			get { return this._grade; }
			set { this._grade = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="callbackInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string callbackInfo
		{
			get { return this._callbackInfo; }
			set { this._callbackInfo = value; }
		}
		/// <summary>
		/// amount is text: "10" and "10.00" are different values here, and nothing checks that
		/// either parses as a number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="amount", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string amount
		{
			get { return this._amount; }
			set { this._amount = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="serverId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string serverId
		{
			get { return this._serverId; }
			set { this._serverId = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="notifyUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string notifyUrl
		{
			get { return this._notifyUrl; }
			set { this._notifyUrl = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="cpOrderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string cpOrderId
		{
			get { return this._cpOrderId; }
			set { this._cpOrderId = value; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="accountId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string accountId
		{
			get { return this._accountId; }
			set { this._accountId = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="signType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string signType
		{
			get { return this._signType; }
			set { this._signType = value; }
		}
		/// <summary>
		/// The last tag is 11, with key (11&lt;&lt;3)|2 = 90, or 0x5A; sign and signType are stored
		/// as given, never computed or checked here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sign
		{
			get { return this._sign; }
			set { this._sign = value; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	
}
