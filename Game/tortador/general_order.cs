/*
 * Holds one required order string and serves as the nested type of four SCDiamondOrderRsp members,
 * tags 22, 24, 25 and 26, which share this shape.
 */
namespace tortador
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="general_order")]
	public class general_order : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// No initializer, so null until set; the same layout serves every member that uses this
		/// type.
		/// </summary>
		private string _orderid;
		private global::ProtoBuf.IExtension extensionObject;
		
		public general_order()
		{
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
