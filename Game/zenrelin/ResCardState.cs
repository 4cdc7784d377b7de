/*
 * Defines the protobuf-net messages for the main card table: ResCardStateList holds CardState
 * rows, and CardExchangeToItem is an id-and-number pair used inside a row. A CardState mixes
 * directly stored strings with integers kept in EvalueInit wrappers and one float kept in an
 * EvalueFloat. It also has three lists, and each list is handled differently. exchangeTo and
 * cardaudio are returned directly. cardrelation is served from its raw list until it has items,
 * and then from an EvalueListInt built from those items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardExchangeToItem")]
	public partial class CardExchangeToItem : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// The id and num values live in wrappers created with the object, and the properties below
		/// read and write them through m_value.
		/// </summary>
		private EvalueInit _id = new EvalueInit();
        private EvalueInit _num = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardState")]
	public partial class CardState : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Scalar ints use EvalueInit and the single float uses EvalueFloat, while the strings and
		/// the lists of nested messages or strings are kept in plain fields.
		/// </summary>
		private EvalueInit _ID = new EvalueInit();
        private string _name;
        private string _describ;
        private EvalueInit _cardType = new EvalueInit();
        private string _icon;
        private EvalueInit _initStarLevel = new EvalueInit();
        private EvalueInit _initAdvLevel = new EvalueInit();
        private EvalueInit _monsterID = new EvalueInit();
        private EvalueInit _skillID = new EvalueInit();
        private EvalueInit _country = new EvalueInit();
        /// <summary>
        /// Holds CardExchangeToItem entries and is filled from tag 11 by appending to this same
        /// list instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<zenrelin.CardExchangeToItem> _exchangeTo = new global::System.Collections.Generic.List<zenrelin.CardExchangeToItem>();
        private EvalueInit _itermid = new EvalueInit();
        private EvalueInit _itermnum = new EvalueInit();
        /// <summary>
        /// The float's wrapper pairs with the FixedSize format on tag 14.
        /// </summary>
        private EvalueFloat _modlesize = new EvalueFloat();
        /// <summary>
        /// The raw list and its wrapper form a pair: the raw list receives deserialized values, and
        /// the wrapper is built from it on the first read that finds items there.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _cardrelation = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _cardrelationEvalue = new EvalueListInt();
        private EvalueInit _sex = new EvalueInit();
        /// <summary>
        /// Strings in this list are stored unwrapped and returned directly.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _cardaudio = new global::System.Collections.Generic.List<string>();
        private EvalueInit _quality = new EvalueInit();
        private EvalueInit _robID = new EvalueInit();
        private EvalueInit _skillshow = new EvalueInit();
        private EvalueInit _destarneed = new EvalueInit();
        private EvalueInit _comstarneed = new EvalueInit();
        private EvalueInit _shopweight = new EvalueInit();
        private EvalueInit _display = new EvalueInit();
        /// <summary>
        /// IsRequired means protobuf-net writes this field on every serialization, including when
        /// the value is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"describ", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string describ
        {
            get { return _describ; }
            set { _describ = value; }
        }
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so small non-negative values take one
        /// or two bytes and negatives take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"cardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cardType
        {
            get { return _cardType.m_value; }
            set { _cardType.m_value = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"initStarLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int initStarLevel
        {
            get { return _initStarLevel.m_value; }
            set { _initStarLevel.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"initAdvLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int initAdvLevel
        {
            get { return _initAdvLevel.m_value; }
            set { _initAdvLevel.m_value = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterID
        {
            get { return _monsterID.m_value; }
            set { _monsterID.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"skillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillID
        {
            get { return _skillID.m_value; }
            set { _skillID.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int country
        {
            get { return _country.m_value; }
            set { _country.m_value = value; }
        }
        /// <summary>
        /// No setter exists, so deserialization adds each decoded CardExchangeToItem to the list
        /// returned here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name = @"exchangeTo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<zenrelin.CardExchangeToItem> exchangeTo
        {
            get { return _exchangeTo; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"itermid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itermid
        {
            get { return _itermid.m_value; }
            set { _itermid.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"itermnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itermnum
        {
            get { return _itermnum.m_value; }
            set { _itermnum.m_value = value; }
        }
        /// <summary>
        /// FixedSize writes the float as four bytes using the 32-bit wire type, whatever its value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"modlesize", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float modlesize
        {
            get { return _modlesize.m_value; }
            set { _modlesize.m_value = value; }
        }
        /// <summary>
        /// Get-only: during deserialization, protobuf-net appends the ints to whichever list the
        /// getter returns at that moment.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name = @"cardrelation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> cardrelation
        {
            get
            {
                // With no items stored yet, the raw list is returned, so decoded values land in
                // _cardrelation.
                if (_cardrelation.Count == 0)
                {
                    return _cardrelation;
                }
                else
                {
                    // After _cardrelation has items, a wrapper is built from it whenever the
                    // wrapper's list is empty. Reads then return the wrapper's list, not the raw
                    // field.
                    if (_cardrelationEvalue.m_value.Count == 0)
                    {
                        _cardrelationEvalue = new EvalueListInt(_cardrelation);
                    }
                    return _cardrelationEvalue.m_value;
                }
            }
        }
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sex
        {
            get { return _sex.m_value; }
            set { _sex.m_value = value; }
        }
        /// <summary>
        /// Repeated strings are written one length-prefixed field per item. They are returned
        /// without a wrapper, so callers see and change _cardaudio itself.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, Name = @"cardaudio", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> cardaudio
        {
            get { return _cardaudio; }
        }

        /// <summary>
        /// The tags from 16 up follow on from 15 without gaps, so a new field takes 25 or higher.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"robID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int robID
        {
            get { return _robID.m_value; }
            set { _robID.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"skillshow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillshow
        {
            get { return _skillshow.m_value; }
            set { _skillshow.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = @"destarneed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int destarneed
        {
            get { return _destarneed.m_value; }
            set { _destarneed.m_value = value; }
        }

        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"comstarneed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int comstarneed
        {
            get { return _comstarneed.m_value; }
            set { _comstarneed.m_value = value; }
        }

        /// <summary>
        /// Like the other ints, this value is stored in an EvalueInit, and the property only
        /// forwards to its m_value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"shopweight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shopweight
        {
            get { return _shopweight.m_value; }
            set { _shopweight.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name = @"display", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int display
        {
            get { return _display.m_value; }
            set { _display.m_value = value; }
        }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCardStateList")]
	public partial class ResCardStateList : global::ProtoBuf.IExtensible
	{
        /// <summary>
        /// The top-level message for this table. Each CardState appears here once per encoded
        /// entry, in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<zenrelin.CardState> _list = new global::System.Collections.Generic.List<zenrelin.CardState>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<zenrelin.CardState> list
		{
			get { return _list; }
		}

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
