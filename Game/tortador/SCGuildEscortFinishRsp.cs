/*
 * Carries a response of two repeated CSItem lists, items under tag 1 and extraitems under tag 2,
 * each element written as a nested message. Both lists start empty and are never null; an empty
 * list adds no bytes.
 */
namespace tortador
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// 
	/// SCGuildEscortFinishRsp
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCGuildEscortFinishRsp")]
	public class SCGuildEscortFinishRsp : IExtensible
	{
		/// <summary>
		/// Decoding appends to this list in place, so a reused instance keeps its old items.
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
