/*
 * Defines card_tang, an entry of nine fields that mixes a string name, a 64-bit rid and integers,
 * and SCCardMJTangRsp, which carries a repeated list of these entries under tag 1. Eight fields
 * are required and always written, while soul_adv is optional and is left out when it is 0.
 * Decoding the response appends each card_tang element it reads to the list the instance already
 * holds.
 */
namespace tortador
{
	using System;
	using ProtoBuf;
    using System.Collections.Generic;
	using System.ComponentModel;
    [Serializable, ProtoContract(Name=@"card_tang")]
	public class card_tang : IExtensible
	{
        private int _avatar_id;
        private string _name;
        private int _rank;
        private int _get_sec_time;
        private int _tang_type;
        /// <summary>
        /// rid is the only long here; as a varint it can take up to ten bytes, against at most five
        /// for a non-negative int.
        /// </summary>
        private long _rid;
        private int _cid;
        private int _level;
        private int _soul_adv;
        private IExtension extensionObject;
        public card_tang() {}		

		[ProtoMember(1, IsRequired = true, Name=@"avatar_id", DataFormat = DataFormat.TwosComplement)]
        public  int avatar_id
        {
            get { return _avatar_id; }
            set { _avatar_id = value; }
        }
		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public  string name
        {
            get { return _name; }
            set { _name = value; }
        }
		[ProtoMember(3, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        public  int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
		[ProtoMember(4, IsRequired = true, Name=@"get_sec_time", DataFormat = DataFormat.TwosComplement)]
        public  int get_sec_time
        {
            get { return _get_sec_time; }
            set { _get_sec_time = value; }
        }
		[ProtoMember(5, IsRequired = true, Name=@"tang_type", DataFormat = DataFormat.TwosComplement)]
        public  int tang_type
        {
            get { return _tang_type; }
            set { _tang_type = value; }
        }
		[ProtoMember(6, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
        public  long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
		[ProtoMember(7, IsRequired = true, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
        public  int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
		[ProtoMember(8, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public  int level
        {
            get { return _level; }
            set { _level = value; }
        }
		/// <summary>
		/// Optional with a default of 0: a soul_adv of 0 is not written and a missing field reads
		/// back as 0, so the two cases can't be told apart, while a value of 3 encodes as 48 03.
		/// </summary>
		[ProtoMember(9, IsRequired = false, Name=@"soul_adv", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public  int soul_adv
        {
            get { return _soul_adv; }
            set { _soul_adv = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name=@"SCCardMJTangRsp")]
	public class SCCardMJTangRsp : IExtensible
	{
        private IExtension extensionObject;
		/// <summary>
		/// Created once and never replaced, so j_tang is never null; an empty list writes nothing,
		/// and each element is written as its own length-prefixed tag-1 field.
		/// </summary>
		private readonly List<card_tang> _j_tang = new List<card_tang>();
		[ProtoMember(1, DataFormat = DataFormat.Default, Name=@"j_tang")]
		public List<card_tang> j_tang
		{
			get { return _j_tang; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
