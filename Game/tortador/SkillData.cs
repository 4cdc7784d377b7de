/*
 * Defines the skill messages. SkillInfo holds one skill's id, lev and optional adv, and the other
 * classes wrap it or its parts as requests and responses. SCSkillDataRsp and SCSkillNewRsp carry
 * lists of SkillInfo, and the level-up pair sends and returns id and lev. The advance request
 * sends id and an optional use_diamond, and its response returns id and lev. The point messages
 * report skillpoint, nextaddsecs and point_buycount. Only adv and use_diamond are optional, so
 * every other scalar field is written even when it is zero.
 */
namespace tortador
{
	using System;
	using ProtoBuf;
    using System.Collections.Generic;
	using System.ComponentModel;

    /** 技能协议 **/
    [Serializable, ProtoContract(Name=@"SkillInfo")]
	public class SkillInfo : IExtensible
	{
        private int _id;
        private int _lev;
        private int _adv;
        /// <summary>
        /// Holds fields a peer sent that SkillInfo doesn't define; they are written back out when
        /// this instance is serialized again.
        /// </summary>
        private IExtension extensionObject;
        public SkillInfo() {}		

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public  int id
        {
            get { return _id; }
            set { _id = value; }
        }
		[ProtoMember(2, IsRequired = true, Name=@"lev", DataFormat = DataFormat.TwosComplement)]
        public  int lev
        {
            get { return _lev; }
            set { _lev = value; }
        }
		/// <summary>
		/// adv is left out when it is 0 and reads back as 0 when absent, so a skill with adv 0
		/// encodes as just its id and lev; for example, id 7 with lev 2 gives 08 07 10 02.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"adv", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public  int adv
        {
            get { return _adv; }
            set { _adv = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /** 当前已经拥有的所有技能信息 **/
    [Serializable, ProtoContract(Name=@"SCSkillDataRsp")]
	public class SCSkillDataRsp : IExtensible
	{
        /// <summary>
        /// Required, so a point_buycount of 0 is still sent as 08 00.
        /// </summary>
        private int _point_buycount;
        private IExtension extensionObject;
        /// <summary>
        /// The list is created with the instance and has no setter; decoding adds SkillInfo entries
        /// to it in wire order, so reusing an instance for a second decode keeps the earlier
        /// entries.
        /// </summary>
        private readonly List<SkillInfo> _skill_data_Rsp = new List<SkillInfo>();
        public SCSkillDataRsp() {}		

		[ProtoMember(1, IsRequired = true, Name=@"point_buycount", DataFormat = DataFormat.TwosComplement)]
        public  int point_buycount
        {
            get { return _point_buycount; }
            set { _point_buycount = value; }
        }
        
        /// <summary>
        /// Tag 2 follows the count at tag 1, and each SkillInfo element is a separate
        /// length-prefixed field, so an empty list adds no bytes.
        /// </summary>
        [ProtoMember(2, DataFormat = DataFormat.Default, Name=@"skill_data_Rsp")]
		public List<SkillInfo> skill_data_Rsp
		{
			get { return _skill_data_Rsp; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /** 请求技能等级提升 **/
    [Serializable, ProtoContract(Name=@"CSLevupSkillReq")]
	public class CSLevupSkillReq : IExtensible
	{
        /// <summary>
        /// This request and SCLevupSkillRsp share tags and types, so their encodings match for the
        /// same id and lev.
        /// </summary>
        private int _id;
        private int _lev;
        private IExtension extensionObject;
        public CSLevupSkillReq() {}		

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public  int id
        {
            get { return _id; }
            set { _id = value; }
        }
		[ProtoMember(2, IsRequired = true, Name=@"lev", DataFormat = DataFormat.TwosComplement)]
        public  int lev
        {
            get { return _lev; }
            set { _lev = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /** 技能等级提升成功的返回结果 **/
    [Serializable, ProtoContract(Name=@"SCLevupSkillRsp")]
	public class SCLevupSkillRsp : IExtensible
	{
        private int _id;
        private int _lev;
        private IExtension extensionObject;
        public SCLevupSkillRsp() {}		

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public  int id
        {
            get { return _id; }
            set { _id = value; }
        }
		[ProtoMember(2, IsRequired = true, Name=@"lev", DataFormat = DataFormat.TwosComplement)]
        public  int lev
        {
            get { return _lev; }
            set { _lev = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /** 请求提升技能进阶 **/
    [Serializable, ProtoContract(Name=@"CSAdvSkillReq")]
	public class CSAdvSkillReq : IExtensible
	{
        private int _id;
        private bool _use_diamond;
        private IExtension extensionObject;
        public CSAdvSkillReq() {}		

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public  int id
        {
            get { return _id; }
            set { _id = value; }
        }
		/// <summary>
		/// A use_diamond of false is not written at all, while true adds 10 01 after the id, so id
		/// 4 with true encodes as 08 04 10 01.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"use_diamond", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
        public  bool use_diamond
        {
            get { return _use_diamond; }
            set { _use_diamond = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /** 技能进阶成功的响应 **/
    [Serializable, ProtoContract(Name=@"SCAdvSkillRsp")]
	public class SCAdvSkillRsp : IExtensible
	{
        /// <summary>
        /// Shares its layout with SCLevupSkillRsp, with id at tag 1 and lev at tag 2, so only the
        /// contract name separates the two.
        /// </summary>
        private int _id;
        private int _lev;
        private IExtension extensionObject;
        public SCAdvSkillRsp() {}		

		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public  int id
        {
            get { return _id; }
            set { _id = value; }
        }
		[ProtoMember(2, IsRequired = true, Name=@"lev", DataFormat = DataFormat.TwosComplement)]
        public  int lev
        {
            get { return _lev; }
            set { _lev = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /** 小于时主动使用技能点时请求技能界面数据更新 **/
    [Serializable, ProtoContract(Name=@"SCSkillUpdataUIRsp")]
	public class SCSkillUpdataUIRsp : IExtensible
	{
        private int _skillpoint;
        private int _nextaddsecs;
        private IExtension extensionObject;
        public SCSkillUpdataUIRsp() {}		

		/// <summary>
		/// Both fields are required varints, so skillpoint 10 with nextaddsecs 60 encodes as 08 0A
		/// 10 3C.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"skillpoint", DataFormat = DataFormat.TwosComplement)]
        public  int skillpoint
        {
            get { return _skillpoint; }
            set { _skillpoint = value; }
        }
		[ProtoMember(2, IsRequired = true, Name=@"nextaddsecs", DataFormat = DataFormat.TwosComplement)]
        public  int nextaddsecs
        {
            get { return _nextaddsecs; }
            set { _nextaddsecs = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /** 购买技能点返回结果 **/
    [Serializable, ProtoContract(Name=@"SCSkillBuyPointRsp")]
	public class SCSkillBuyPointRsp : IExtensible
	{
        private int _skillpoint;
        private int _point_buycount;
        private IExtension extensionObject;
        public SCSkillBuyPointRsp() {}		

		[ProtoMember(1, IsRequired = true, Name=@"skillpoint", DataFormat = DataFormat.TwosComplement)]
        public  int skillpoint
        {
            get { return _skillpoint; }
            set { _skillpoint = value; }
        }
		/// <summary>
		/// point_buycount uses tag 2 here but tag 1 in SCSkillDataRsp, so the same value sits at
		/// different positions in the two messages.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"point_buycount", DataFormat = DataFormat.TwosComplement)]
        public  int point_buycount
        {
            get { return _point_buycount; }
            set { _point_buycount = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /** 合成技能卡技能后解锁出新的技能了，把新的技能信息推送给客户端 **/
    [Serializable, ProtoContract(Name=@"SCSkillNewRsp")]
	public class SCSkillNewRsp : IExtensible
	{
        private IExtension extensionObject;
        /// <summary>
        /// A read-only list like skill_data_Rsp, but at tag 1; the class has no explicit
        /// constructor, so the implicit one creates the empty list.
        /// </summary>
        private readonly List<SkillInfo> _new_skill_Rsp = new List<SkillInfo>();
        
		[ProtoMember(1, DataFormat = DataFormat.Default, Name=@"new_skill_Rsp")]
		public List<SkillInfo> new_skill_Rsp
		{
			get { return _new_skill_Rsp; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
