/*
 * Wraps one required integer, vip, as a protobuf-net message, with unknown tags kept by the
 * extension hook.
 */
namespace tortador
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCVipRewardRsp")]
	public class SCVipRewardRsp : global::ProtoBuf.IExtensible
	{
		private int _vip;
		private global::ProtoBuf.IExtension extensionObject;
		
		public SCVipRewardRsp()
		{
		}
		
		/// <summary>
		/// Always written, even at 0; vip = 3 encodes as 0x08 0x03.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vip
		{
			get { return this._vip; }
			set { this._vip = value; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	
}
