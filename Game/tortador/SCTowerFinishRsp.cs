/*
 * Holds a response of curr_layer as required tag 1, always written, and type as optional tag 2,
 * which protobuf-net drops when it equals its DefaultValue of 0.
 */
namespace tortador
{
	using ProtoBuf;
	using System;
	using System.ComponentModel;

	/// <summary>
	/// 
	/// SCTowerFinishRsp
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCTowerFinishRsp")]
	public class SCTowerFinishRsp : IExtensible
	{
		private int _curr_layer;
		/// <summary>
		/// A receiver therefore sees type 0 both when the sender set 0 and when it never set type.
		/// </summary>
		private int _type;
		private IExtension extensionObject;

		///<summary>
		//get or set curr_layer
		///</summary>
		[ProtoMember(1, IsRequired=true, Name=@"curr_layer", DataFormat = DataFormat.TwosComplement)]
		public int curr_layer
		{
			get {return _curr_layer;}
			set {_curr_layer = value;}
		}

		///<summary>
		//get or set type
		///</summary>
		[ProtoMember(2, IsRequired=false, Name=@"type", DataFormat = DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
		public int type
		{
			get {return _type;}
			set {_type = value;}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
