namespace tortador
{
	using ProtoBuf;
	using System;
	using System.ComponentModel;

	/// <summary>
	/// 
	/// CSTowerFinishReq
	/// </summary>
	[Serializable, ProtoContract(Name=@"CSTowerFinishReq")]
	public class CSTowerFinishReq : IExtensible
	{
		/// <summary>
		/// layer, used_time and status are required; type is optional with default 0.
		/// </summary>
		private int _layer;
		private int _used_time;
		private int _status;
		/// <summary>
		/// Like the other tower requests, type 0 is not sent, so it cannot be told apart from an
		/// omitted type.
		/// </summary>
		private int _type;
		private IExtension extensionObject;

		///<summary>
		//get or set layer
		///</summary>
		[ProtoMember(1, IsRequired=true, Name=@"layer", DataFormat = DataFormat.TwosComplement)]
		public int layer
		{
			get {return _layer;}
			set {_layer = value;}
		}

		///<summary>
		//get or set used_time
		///</summary>
		[ProtoMember(2, IsRequired=true, Name=@"used_time", DataFormat = DataFormat.TwosComplement)]
		public int used_time
		{
			get {return _used_time;}
			set {_used_time = value;}
		}

		///<summary>
		//get or set status
		///</summary>
		[ProtoMember(3, IsRequired=true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
		public int status
		{
			get {return _status;}
			set {_status = value;}
		}

		///<summary>
		//get or set type
		///</summary>
		[ProtoMember(4, IsRequired=false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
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
