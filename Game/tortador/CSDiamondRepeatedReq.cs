/*
 * Wraps one required integer, id, as a protobuf-net message; the library does all encoding from
 * the contract attributes, and the extension hook below keeps any tags this class does not
 * declare.
 */
namespace tortador
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSDiamondRepeatedReq")]
	public class CSDiamondRepeatedReq : global::ProtoBuf.IExtensible
	{
		private int _id;
		private global::ProtoBuf.IExtension extensionObject;
		
		public CSDiamondRepeatedReq()
		{
		}
		
		/// <summary>
		/// IsRequired makes the serializer write id even when it is 0; as a TwosComplement varint,
		/// 5 costs one byte after the 0x08 key, while -1 costs ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return this._id; }
			set { this._id = value; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	
}
