/*
 * Describes an emotion table for protobuf-net. EmotionID is a page-and-index pair, ResEmotionItem
 * attaches a picture string and a pCode string to one such pair, and ResEmotionList collects items
 * under tag 1. The pair travels as a nested message inside each item. EmotionID overrides neither
 * Equals nor GetHashCode, so two IDs with the same page and index are still different objects to
 * collections.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EmotionID")]
    public class EmotionID : global::ProtoBuf.IExtensible
  {
            /// <summary>
            /// page and index each sit in their own EvalueInit and are read and written through
            /// m_value.
            /// </summary>
            private EvalueInit _page = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int page
  {
                    get { return _page.m_value; }
                      set { _page.m_value = value; }
  }
            private EvalueInit _index = new EvalueInit();
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public int index
  {
                    get { return _index.m_value; }
                      set { _index.m_value = value; }
  }
        private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResEmotionItem")]
    public class ResEmotionItem : global::ProtoBuf.IExtensible
  {
            /// <summary>
            /// Nested message with no initializer, so ID is null until it is set or deserialized.
            /// </summary>
            private EmotionID _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public EmotionID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
            private string _picture;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"picture", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public string picture
  {
                    get { return _picture; }
                      set { _picture = value; }
  }
            private string _pCode;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"pCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public string pCode
  {
                    get { return _pCode; }
                      set { _pCode = value; }
  }
        private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }
  
		/// <summary>
		/// The short attribute names resolve to the same ProtoBuf types through the using
		/// directive, so this contract is declared the same way as the fully qualified ones above.
		/// </summary>
		[System.Serializable, ProtoContract(Name=@"ResEmotionList")]
	public class ResEmotionList : IExtensible
	{
		public ResEmotionList() {}
        /// <summary>
        /// Getter-only, so protobuf-net adds deserialized items into this existing list.
        /// </summary>
        private readonly List<ResEmotionItem> _list = new List<ResEmotionItem>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResEmotionItem> list { get { return _list; } }
        IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
