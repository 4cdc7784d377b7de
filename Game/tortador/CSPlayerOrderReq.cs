/*
 * Carries a required integer pid and a list of order strings as a protobuf-net message; the list
 * is created with the object and has no setter, so decoding adds elements to that same list.
 */
namespace tortador
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSPlayerOrderReq")]
	public class CSPlayerOrderReq : global::ProtoBuf.IExtensible
	{
		private int _pid;
		/// <summary>
		/// Readonly and set here, so orderids is never null; an empty list writes nothing, and each
		/// element gets its own tag-2 key and length prefix, so three strings cost three keys.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _orderids = new global::System.Collections.Generic.List<string>();
		private global::ProtoBuf.IExtension extensionObject;
		
		public CSPlayerOrderReq()
		{
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pid
		{
			get { return this._pid; }
			set { this._pid = value; }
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
