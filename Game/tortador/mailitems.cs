/*
 * Pairs two required integers, id and num, in a protobuf-net message; both are written on every
 * encode, and the class itself places no range on either.
 */
namespace tortador
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="mailitems")]
	public class mailitems : global::ProtoBuf.IExtensible
	{
		private int _id;
		private int _num;
		private global::ProtoBuf.IExtension extensionObject;
		
		public mailitems()
		{
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return this._id; }
			set { this._id = value; }
		}
		/// <summary>
		/// Key 0x10; num = 200 takes two value bytes, 0xC8 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int num
		{
			get { return this._num; }
			set { this._num = value; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	
}
