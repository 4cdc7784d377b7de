/*
 * Defines the protobuf-net messages for a skill table: ResCardSkillList holds CardSkill rows. Each
 * row carries an integer ID, three text fields, a quality, a score and a list of buff ids.
 * Integers pass through EvalueInit wrappers, while the strings are stored directly. The buff list
 * is served from its raw backing list until that list has items, and then from an EvalueListInt
 * built from those items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardSkill")]
	public partial class CardSkill : global::ProtoBuf.IExtensible
	{
		
		private EvalueInit _ID = new EvalueInit();
        private string _icon;
        private string _name;
        private EvalueInit _quality = new EvalueInit();
        private string _describ;
        private readonly global::System.Collections.Generic.List<int> _buff = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _buffEvalue = new EvalueListInt();
        private EvalueInit _score = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// With DataFormat.Default, a string is written as a length-prefixed UTF-8 field.
        /// IsRequired means the field is written on every serialization.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"describ", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string describ
        {
            get { return _describ; }
            set { _describ = value; }
        }
        /// <summary>
        /// Repeated ints with TwosComplement are written one varint per item rather than packed.
        /// The property is get-only, so deserialization appends to the list the getter returns.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> buff
        {
            get
            {
                // An empty backing list is returned as is, which lets the deserializer add buff
                // ids straight into _buff.
                if (_buff.Count == 0)
                {
                    return _buff;
                }
                else
                {
                    // The wrapper is built from _buff the first time it is read with an empty
                    // wrapper list. The same rebuild happens whenever the wrapper's list is later
                    // found empty while _buff still has items.
                    if (_buffEvalue.m_value.Count == 0)
                    {
                        _buffEvalue = new EvalueListInt(_buff);
                    }
                    return _buffEvalue.m_value;
                }
            }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCardSkillList")]
	public partial class ResCardSkillList : global::ProtoBuf.IExtensible
	{
        /// <summary>
        /// Each CardSkill in the data becomes one entry, in the order it was encoded.
        /// </summary>
        private readonly global::System.Collections.Generic.List<zenrelin.CardSkill> _list = new global::System.Collections.Generic.List<zenrelin.CardSkill>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<zenrelin.CardSkill> list
		{
			get { return _list; }
		}

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
