/*
 * Defines a response with the same two-list layout: CSItem entries in items under tag 1 and in
 * extraitems under tag 2, each element a nested message, and an empty list writes no bytes.
 */
namespace tortador
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// 
	/// SCGuildEscortGetrewardRsp
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCGuildEscortGetrewardRsp")]
	public class SCGuildEscortGetrewardRsp : IExtensible
	{
		/// <summary>
		/// Both lists are readonly and created here, so getters never return null and decoding adds
		/// to them in place.
		/// </summary>
		private readonly List<CSItem> _items = new List<CSItem>();
		private readonly List<CSItem> _extraitems = new List<CSItem>();
		private IExtension extensionObject;

		///<summary>
		//get items
		///</summary>
		[ProtoMember(1, Name=@"items", DataFormat = DataFormat.Default)]
		public List<CSItem> items
		{
			get
			{
				return _items;
			}
		}

		///<summary>
		//get extraitems
		///</summary>
		[ProtoMember(2, Name=@"extraitems", DataFormat = DataFormat.Default)]
		public List<CSItem> extraitems
		{
			get
			{
				return _extraitems;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
