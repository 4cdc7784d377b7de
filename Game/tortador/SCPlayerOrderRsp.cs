/*
 * Carries a required status string and a list of order strings as a protobuf-net message; the list
 * is created with the object and filled in place on decode, since it has no setter.
 */
namespace tortador
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCPlayerOrderRsp")]
	public class SCPlayerOrderRsp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// No initializer, so status is null until assigned or decoded.
		/// </summary>
		private string _status;
		/// <summary>
		/// Never null; zero elements means tag 2 is absent from the output, and each element is
		/// written under its own key.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _orderids = new global::System.Collections.Generic.List<string>();
		private global::ProtoBuf.IExtension extensionObject;
		
		public SCPlayerOrderRsp()
		{
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="status", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string status
		{
			get { return this._status; }
			set { this._status = value; }
		}
		[global::ProtoBuf.ProtoMember(2, Name="orderids", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> orderids
		{
			get { return this._orderids; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	
}
