/*
 * Two-part key of difficul and pattern, serialized with protobuf-net and compared by value through
 * matching Equals and GetHashCode overrides; each int is held in an EvalueInit.
 */
using System;
using ProtoBuf;

namespace zenrelin{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGuildPVELevelHead")]
	public class ResGuildPVELevelHead : global::ProtoBuf.IExtensible
	{
		private EvalueInit _difficul = new EvalueInit();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"difficul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int difficul
		{
			get { return _difficul.m_value; }
			set { _difficul.m_value = value; }
		}
			private EvalueInit _pattern = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pattern", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pattern
		{
			get { return _pattern.m_value; }
			set { _pattern.m_value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        public ResGuildPVELevelHead(){}
        /// <summary>
        /// Sets through the properties so the values reach the EvalueInit wrappers.
        /// </summary>
        public ResGuildPVELevelHead(int _difficul,int _pattern)
        {
            difficul = _difficul;
            pattern = _pattern;
        }

        /// <summary>
        /// Puts difficul in the thousands: difficul 3 and pattern 7 give 3007.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return difficul * 1000 + pattern;    //重载HashCode
        }

        public bool Equals(ResGuildPVELevelHead obj){
            return obj.difficul == difficul && obj.pattern == pattern;
        }

        /// <summary>
        /// Null and objects that cannot be cast to ResGuildPVELevelHead compare unequal; anything
        /// else goes to the typed overload, which checks both fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            ResGuildPVELevelHead p = obj as ResGuildPVELevelHead;
            if (p == null)
                return false;	//引用类型不同――否
            return Equals(p);
        }
    }
}
