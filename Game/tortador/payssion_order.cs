/*
 * Holds one required order string and is the nested type behind tag 20 of SCDiamondOrderRsp;
 * protobuf-net does the encoding.
 */
namespace tortador
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="payssion_order")]
	public class payssion_order : global::ProtoBuf.IExtensible
	{
		private string _orderid;
		private global::ProtoBuf.IExtension extensionObject;
		
		public payssion_order()
		{
		}
		
		/// <summary>
		/// No initializer, so null until set; "ab" encodes as 0x0A 0x02 0x61 0x62.
		/// </summary>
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
