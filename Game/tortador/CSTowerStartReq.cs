/*
 * Holds a request of layer as required tag 1, a repeated integer list buff as tag 2 and an
 * optional type as tag 3 that is left out when it is 0.
 */
namespace tortador
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// 
	/// CSTowerStartReq
	/// </summary>
	[Serializable, ProtoContract(Name=@"CSTowerStartReq")]
	public class CSTowerStartReq : IExtensible
	{
		/// <summary>
		/// Readonly and never null: callers fill it through the getter, and protobuf-net adds each
		/// decoded element to this same list, so reading into a reused instance appends to the old
		/// contents.
		/// </summary>
		private readonly List<int> _buff = new List<int>();
		private int _layer;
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
		//get buff
		///</summary>
		[ProtoMember(2, Name=@"buff", DataFormat = DataFormat.TwosComplement)]
		public List<int> buff
		{
			get
			{
				return _buff;
			}
		}

		///<summary>
		//get or set type
		///</summary>
		[ProtoMember(3, IsRequired=false, Name=@"type", DataFormat = DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0)]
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
