/*
 * Wire contracts for a guild Pworld flow, built on protobuf-net: a data response holding cities
 * and their maps, requests to open a city, start a map and finish it, and a start response and
 * push. ChallengerInfo nests inside AttackMap and SCGuildPworldStartPushRsp, AttackMap nests in
 * AttackCity, and AttackCity repeats inside SCGuildPworldDataRsp, so a whole city tree decodes
 * from one message. Each class keeps an extension slot so that undeclared fields survive a decode
 * and re-encode. Field numbers, not member names or declaration order, identify values on the
 * wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace tortador
{
    #region

    /// <summary>
    /// Groups a 64-bit rid, an avatar number and a name. All three are required, so protobuf-net
    /// writes each one even when it holds its default value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ChallengerInfo")]
	public class ChallengerInfo : global::ProtoBuf.IExtensible
	{	
		private long _rid;
		/// <summary>
		/// TwosComplement sends the plain value as a varint. Small positive values take few bytes,
		/// while any negative value is sign-extended and costs ten bytes: 1 is one byte and -1 is
		/// ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long rid
		{
		    get { return _rid; }
		    set { _rid = value; }
		}
		
		private int _avatar;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int avatar
		{
		    get { return _avatar; }
		    set { _avatar = value; }
		}
		
		private string _name;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
		    get { return _name; }
		    set { _name = value; }
		}
		/// <summary>
		/// Holds the fields the decoder met that this type does not declare. It stays null until
		/// something asks for it with createIfMissing set, and it is written back on serialize so
		/// the unknown data round-trips.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    #endregion
    #region

    /// <summary>
    /// State of one map within a city: id, progress, status, boss health and a nested
    /// ChallengerInfo. Fields 1 to 5 are required and field 6 is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AttackMap")]
	public class AttackMap : global::ProtoBuf.IExtensible
	{	
		private int _mapID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mapID
		{
		    get { return _mapID; }
		    set { _mapID = value; }
		}
		
		private int _curr_schedule;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="curr_schedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int curr_schedule
		{
		    get { return _curr_schedule; }
		    set { _curr_schedule = value; }
		}
		
		private int _status;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int status
		{
		    get { return _status; }
		    set { _status = value; }
		}
		
		/// <summary>
		/// Boss health travels twice: as a required 32-bit value in field 4, and as the optional
		/// 64-bit boss_hp64 in field 6. Each is decoded on its own, and nothing in this type links
		/// them.
		/// </summary>
		private int _boss_hp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int boss_hp
		{
		    get { return _boss_hp; }
		    set { _boss_hp = value; }
		}
		
		private ChallengerInfo _info;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ChallengerInfo info
		{
		    get { return _info; }
		    set { _info = value; }
		}
		
		/// <summary>
		/// protobuf-net skips writing this field while it equals its DefaultValue, and a missing
		/// field 6 leaves the initializer in place. A sent zero and an absent field therefore read
		/// back the same. The initializer and the attribute must keep matching.
		/// </summary>
		private long _boss_hp64 = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="boss_hp64", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long boss_hp64
		{
		    get { return _boss_hp64; }
		    set { _boss_hp64 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    #endregion
    #region

    /// <summary>
    /// Pairs a city id and its progress with the city's maps. Each AttackMap in the list in turn
    /// nests a ChallengerInfo.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AttackCity")]
	public class AttackCity : global::ProtoBuf.IExtensible
	{	
		private int _cityID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="cityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityID
		{
		    get { return _cityID; }
		    set { _cityID = value; }
		}
		
		private int _city_schedule;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="city_schedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int city_schedule
		{
		    get { return _city_schedule; }
		    set { _city_schedule = value; }
		}

        /// <summary>
        /// The list is readonly and exposed only through a getter, so decoding appends into this
        /// same instance and callers add to it rather than replace it. Elements go out one field-3
        /// entry each, in list order, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AttackMap> _maps = new global::System.Collections.Generic.List<AttackMap>();
        [global::ProtoBuf.ProtoMember(3, Name=@"maps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AttackMap> maps
        {
            get { return _maps; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    #endregion
    #region

    /// <summary>
    /// Two required counters, the ids of captured cities and the full city tree. Either list may be
    /// empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCGuildPworldDataRsp")]
	public class SCGuildPworldDataRsp : global::ProtoBuf.IExtensible
	{	
		private int _times;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int times
		{
		    get { return _times; }
		    set { _times = value; }
		}
		private int _surplus_times;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="surplus_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int surplus_times
		{
		    get { return _surplus_times; }
		    set { _surplus_times = value; }
		}

		/// <summary>
		/// Repeated int without packing: each id is sent as its own field-3 tag plus a varint, so
		/// three ids cost three tags. Order and duplicates are kept as given.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _captured_cityIDs = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name=@"captured_cityIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> captured_cityIDs
		{
			get { return _captured_cityIDs; }
		}
		
		private readonly global::System.Collections.Generic.List<AttackCity> _citys = new global::System.Collections.Generic.List<AttackCity>();
		[global::ProtoBuf.ProtoMember(4, Name=@"citys", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AttackCity> citys
		{
			get { return _citys; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    #endregion
    #region

    /// <summary>
    /// Names a single city by id. The field is required, so even a zero id is written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSGuildPworldOpencityReq")]
	public class CSGuildPworldOpencityReq : global::ProtoBuf.IExtensible
	{	
		private int _cityID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="cityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityID
		{
		    get { return _cityID; }
		    set { _cityID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    #endregion
    #region

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSGuildPworldStartReq")]
	public class CSGuildPworldStartReq : global::ProtoBuf.IExtensible
	{	
		private int _mapID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mapID
		{
		    get { return _mapID; }
		    set { _mapID = value; }
		}
		
		private int _inspiredTimes;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="inspiredTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int inspiredTimes
		{
		    get { return _inspiredTimes; }
		    set { _inspiredTimes = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    #endregion
    #region

    /// <summary>
    /// The only content is a repeated int list. With the list empty, nothing is written apart from
    /// any stored extension data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCGuildPworldStartRsp")]
	public class SCGuildPworldStartRsp : global::ProtoBuf.IExtensible
	{
		
		private readonly global::System.Collections.Generic.List<int> _random = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"random", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> random
		{
			get { return _random; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    #endregion
    #region

    /// <summary>
    /// Pairs a map id with the ChallengerInfo tied to it. It reuses the same nested type that
    /// AttackMap carries in field 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCGuildPworldStartPushRsp")]
	public class SCGuildPworldStartPushRsp : global::ProtoBuf.IExtensible
	{	
		private int _mapID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mapID
		{
		    get { return _mapID; }
		    set { _mapID = value; }
		}
		
		private ChallengerInfo _info;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ChallengerInfo info
		{
		    get { return _info; }
		    set { _info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    #endregion
    #region

    /// <summary>
    /// Required map id, boss_hp and type, then a repeated list of killMonsterIDs, then three
    /// optional fields (md5, used_time, boss_hp64). The optional fields stay off the wire while
    /// they hold their defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSGuildPworldFinishReq")]
	public class CSGuildPworldFinishReq : global::ProtoBuf.IExtensible
	{	
		private int _mapID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mapID
		{
		    get { return _mapID; }
		    set { _mapID = value; }
		}
		/// <summary>
		/// Here the required boss_hp is already 64-bit, and boss_hp64 in field 7 is a second,
		/// separate 64-bit value. Setting one does not touch the other.
		/// </summary>
		private long _boss_hp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long boss_hp
		{
		    get { return _boss_hp; }
		    set { _boss_hp = value; }
		}
		private int _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
		    get { return _type; }
		    set { _type = value; }
		}
		
		/// <summary>
		/// The list is readonly, so fill it with Add before serializing. On decode, wire entries
		/// are appended to whatever the instance already holds.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _killMonsterIDs = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(4, Name=@"killMonsterIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> killMonsterIDs
		{
			get { return _killMonsterIDs; }
		}
		
		/// <summary>
		/// Optional string, written as length-prefixed bytes only when it differs from its
		/// DefaultValue. That DefaultValue must stay equal to the initializer.
		/// </summary>
		private string _md5 = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="md5", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string md5
		{
		    get { return _md5; }
		    set { _md5 = value; }
		}
		private int _used_time = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="used_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int used_time
		{
		    get { return _used_time; }
		    set { _used_time = value; }
		}
		
		private long _boss_hp64 = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="boss_hp64", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long boss_hp64
		{
		    get { return _boss_hp64; }
		    set { _boss_hp64 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    #endregion
}
