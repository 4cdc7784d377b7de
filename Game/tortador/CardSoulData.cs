/*
 * Defines request and response messages for burn-soul choice, upgrade and switch on a card, as
 * three matching pairs in which each CS request has an SC response with the same fields and tag
 * numbers. The choice and switch messages carry cid and type, and the upgrade pair carries cid,
 * adv and level. All four two-field classes share one layout, so for equal values their encoded
 * bytes are identical. Every field is a required varint integer, and each class keeps an extension
 * object for fields outside its contract.
 */
namespace tortador
{
	using System;
	using ProtoBuf;

    /** 选择魔魂增幅的卡片 **/
    [Serializable, ProtoContract(Name=@"CSCardBurnSoulChoiceReq")]
	public class CSCardBurnSoulChoiceReq : IExtensible
	{
        /// <summary>
        /// The constructor leaves this at 0, and because the member is required, an unset cid is
        /// still written as 0.
        /// </summary>
        private int _cid;
        private int _type;
        private IExtension extensionObject;
        public CSCardBurnSoulChoiceReq() {}		

		/// <summary>
		/// TwosComplement writes a plain varint, so cid 300 encodes as 08 AC 02, while a negative
		/// value sign-extends to ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
        public  int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
		[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public  int type
        {
            get { return _type; }
            set { _type = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /** 魔魂增幅的升级请求 **/
    [Serializable, ProtoContract(Name=@"CSCardBurnSoulUpReq")]
	public class CSCardBurnSoulUpReq : IExtensible
	{
        private int _cid;
        private int _adv;
        private int _level;
        private IExtension extensionObject;
        public CSCardBurnSoulUpReq() {}		

		[ProtoMember(1, IsRequired = true, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
        public  int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
		/// <summary>
		/// adv sits at tag 2 and level at tag 3, so a request with cid 1, adv 2 and level 3 encodes
		/// as 08 01 10 02 18 03.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"adv", DataFormat = DataFormat.TwosComplement)]
        public  int adv
        {
            get { return _adv; }
            set { _adv = value; }
        }
		[ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public  int level
        {
            get { return _level; }
            set { _level = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /** 魔魂增幅的切换请求 **/
    [Serializable, ProtoContract(Name=@"CSCardBurnSoulSwitchReq")]
	public class CSCardBurnSoulSwitchReq : IExtensible
	{
        private int _cid;
        private int _type;
        private IExtension extensionObject;
        public CSCardBurnSoulSwitchReq() {}		

		[ProtoMember(1, IsRequired = true, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
        public  int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
		/// <summary>
		/// Uses the same tags as the choice request and differs only in contract name, so the two
		/// can't be told apart from the bytes alone.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public  int type
        {
            get { return _type; }
            set { _type = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Nothing beyond zero is set at construction, so a freshly built response encodes as 08 00 10
    /// 00 until cid and type are assigned.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCCardBurnSoulChoiceRsp")]
	public class SCCardBurnSoulChoiceRsp : IExtensible
	{
        private int _cid;
        private int _type;
        private IExtension extensionObject;
        public SCCardBurnSoulChoiceRsp() {}		

		[ProtoMember(1, IsRequired = true, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
        public  int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
		[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public  int type
        {
            get { return _type; }
            set { _type = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Mirrors the upgrade request's three fields and tags, so its encoded bytes match the
    /// request's for equal values.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCCardBurnSoulUpRsp")]
	public class SCCardBurnSoulUpRsp : IExtensible
	{
        private int _cid;
        private int _adv;
        private int _level;
        private IExtension extensionObject;
        public SCCardBurnSoulUpRsp() {}		

		[ProtoMember(1, IsRequired = true, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
        public  int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
		[ProtoMember(2, IsRequired = true, Name=@"adv", DataFormat = DataFormat.TwosComplement)]
        public  int adv
        {
            get { return _adv; }
            set { _adv = value; }
        }
		[ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public  int level
        {
            get { return _level; }
            set { _level = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Reading this message into an existing instance overwrites cid and type, because both are
    /// scalar fields.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCCardBurnSoulSwitchRsp")]
	public class SCCardBurnSoulSwitchRsp : IExtensible
	{
        private int _cid;
        private int _type;
        private IExtension extensionObject;
        public SCCardBurnSoulSwitchRsp() {}		

		[ProtoMember(1, IsRequired = true, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
        public  int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
		[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public  int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Returns the stored extension and creates it only when createIfMissing is true;
        /// protobuf-net uses it to keep fields that have no matching member here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
