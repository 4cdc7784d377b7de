/*
 * Holds fifteen required fields, eleven strings and four integers, forming the tag 15 nested
 * message of SCDiamondOrderRsp. The class only stores values: it computes and checks nothing, so
 * agreement between the amount, unit price and total, and the content of sign, are up to whoever
 * fills it. Every field is written on each encode, and no field has an initializer, so strings
 * start null.
 */
namespace tortador
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="meizu_order")]
	public class meizu_order : global::ProtoBuf.IExtensible
	{
		private string _cp_order_id;
		private string _product_id;
		private string _product_subject;
		private string _product_body;
		private string _product_unit;
		private int _buy_amount;
		private string _product_per_price;
		private string _total_price;
		private int _create_time;
		private int _pay_type;
		private string _sign;
		private string _sign_type;
		private int _app_id;
		private string _user_info;
		private string _uid;
		private global::ProtoBuf.IExtension extensionObject;
		
		public meizu_order()
		{
		}
		
		/// <summary>
		/// Tags run 1 to 15 with no gaps, so every key here fits in one byte; the last, uid, is
		/// (15&lt;&lt;3)|2 = 122, or 0x7A.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="cp_order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string cp_order_id
		{
			get { return this._cp_order_id; }
			set { this._cp_order_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="product_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string product_id
		{
			get { return this._product_id; }
			set { this._product_id = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="product_subject", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string product_subject
		{
			get { return this._product_subject; }
			set { this._product_subject = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="product_body", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string product_body
		{
			get { return this._product_body; }
			set { this._product_body = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="product_unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string product_unit
		{
			get { return this._product_unit; }
			set { this._product_unit = value; }
		}
		/// <summary>
		/// buy_amount = 3 encodes as key 0x30 then 0x03.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="buy_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buy_amount
		{
			get { return this._buy_amount; }
			set { this._buy_amount = value; }
		}
		/// <summary>
		/// Both prices travel as strings, so no numeric parsing or rounding happens here, and
		/// nothing ties total_price to product_per_price times buy_amount.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="product_per_price", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string product_per_price
		{
			get { return this._product_per_price; }
			set { this._product_per_price = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="total_price", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string total_price
		{
			get { return this._total_price; }
			set { this._total_price = value; }
		}
		/// <summary>
		/// A signed 32-bit int, so values run up to 2,147,483,647; any value at or above
		/// 268,435,456, such as 1,000,000,000, takes five varint bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int create_time
		{
			get { return this._create_time; }
			set { this._create_time = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="pay_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pay_type
		{
			get { return this._pay_type; }
			set { this._pay_type = value; }
		}
		/// <summary>
		/// Carried as opaque text next to sign_type; the class neither produces nor verifies it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sign
		{
			get { return this._sign; }
			set { this._sign = value; }
		}
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="sign_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sign_type
		{
			get { return this._sign_type; }
			set { this._sign_type = value; }
		}
		/// <summary>
		/// app_id is an int while uid and user_info are strings, so they use different wire types:
		/// 0 for the int, 2 for the strings.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="app_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int app_id
		{
			get { return this._app_id; }
			set { this._app_id = value; }
		}
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name="user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string user_info
		{
			get { return this._user_info; }
			set { this._user_info = value; }
		}
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name="uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	
}
