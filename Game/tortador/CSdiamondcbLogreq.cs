/*
 * Carries an id, a money amount and an optional order string as a protobuf-net message; id and
 * money are written on every encode, while orderid is skipped whenever it equals the empty-string
 * default.
 */
namespace tortador
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSdiamondcbLogreq")]
	public class CSdiamondcbLogreq : global::ProtoBuf.IExtensible
	{
		private int _id;
		/// <summary>
		/// Starts as "" so that a message lacking tag 3 decodes to the same value the DefaultValue
		/// attribute names, not to null.
		/// </summary>
		private string _orderid = "";
		private int _money;
		private global::ProtoBuf.IExtension extensionObject;
		
		public CSdiamondcbLogreq()
		{
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return this._id; }
			set { this._id = value; }
		}
		/// <summary>
		/// Varint encoded after key 0x10: money = 100 takes one byte, 300 takes two (0xAC 0x02),
		/// and any negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int money
		{
			get { return this._money; }
			set { this._money = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string orderid
		{
			get { return this._orderid; }
			set { this._orderid = value; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	
}
