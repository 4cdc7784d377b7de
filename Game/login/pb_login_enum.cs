/*
 * Declares three protobuf-net enum contracts used by login messages: a command set, a platform
 * kind and a long list of platform identifiers. Every member's ProtoEnum attribute repeats its own
 * C# name and number, so the number protobuf-net writes on the wire is the same number the code
 * compares against. None of the three has a member for 0, so default(T) for each of them is an
 * unnamed value. The types hold no state and need no call order.
 */
using ProtoBuf;

namespace login
{
	/// <summary>
	/// Same type name and values as lorlano.CS_CMD; a using directive for both namespaces makes
	/// unqualified CS_CMD ambiguous.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"CS_CMD")]
	public enum CS_CMD 
	{
		
		/// <summary>
		/// Numbers run 1 through 10 with no gaps, and the first two collide with the two commands
		/// of lorlano.CS_CMD, so a raw command number means nothing until the caller knows which of
		/// the two sets it was read under.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CS_LOGIN_CMD_GET_RAND", Value = 1)]
		CS_LOGIN_CMD_GET_RAND = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"CS_LOGIN_CMD_VERIFY", Value = 2)]
		CS_LOGIN_CMD_VERIFY = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"CS_LOGIN_CMD_GUEST", Value = 3)]
		CS_LOGIN_CMD_GUEST = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"CS_LOGIN_CMD_REGIST", Value = 4)]
		CS_LOGIN_CMD_REGIST = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"CS_LOGIN_CMD_CHGPWD", Value = 5)]
		CS_LOGIN_CMD_CHGPWD = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"CS_LOGIN_CMD_PLATFORM_LOGIN", Value = 6)]
		CS_LOGIN_CMD_PLATFORM_LOGIN = 6,
		[global::ProtoBuf.ProtoEnum(Name = @"CS_LOGIN_CMD_GET_USER", Value = 7)]
		CS_LOGIN_CMD_GET_USER = 7,
		[global::ProtoBuf.ProtoEnum(Name = @"CS_LOGIN_CMD_SET_USER", Value = 8)]
		CS_LOGIN_CMD_SET_USER = 8,
		[global::ProtoBuf.ProtoEnum(Name = @"CS_LOGIN_CMD_PLATFORM_BIND", Value = 9)]
		CS_LOGIN_CMD_PLATFORM_BIND = 9,
		/// <summary>
		/// Ten is the highest command, so the next command would take 11.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CS_LOGIN_CMD_PLATFORM_UNBIND", Value = 10)]
		CS_LOGIN_CMD_PLATFORM_UNBIND = 10
	}
	
	/// <summary>
	/// Four kinds, 1 through 4; the ProtoEnum Value and the C# initializer are separate literals,
	/// so changing a number means editing both or the contract and the enum disagree.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"PLATFORM_TYPE")]
	public enum PLATFORM_TYPE 
	{
		[global::ProtoBuf.ProtoEnum(Name = @"ios", Value = 1)]
		ios = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"android", Value = 2)]
		android = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"pc", Value = 3)]
		pc = 3,
		/// <summary>
		/// Nothing in these enums treats debug differently from the other three kinds; it is an
		/// ordinary member with value 4.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"debug", Value = 4)]
		debug = 4
	}
	
	/// <summary>
	/// Identifiers are sparse: 10002 through 10049 are all present, then 10051, 10052, 10054
	/// through 10063, 10067 and 10068; 10001, 10050, 10053 and 10064 through 10066 have no member,
	/// so casting one of them gives an unnamed value and Enum.IsDefined returns false for it.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"platformID")]
	public enum platformID 
	{
		[global::ProtoBuf.ProtoEnum(Name = @"yyb", Value = 10002)]
		yyb = 10002,
		[global::ProtoBuf.ProtoEnum(Name = @"lantavex", Value = 10003)]
		lantavex = 10003,
		[global::ProtoBuf.ProtoEnum(Name = @"lengjing", Value = 10004)]
		lengjing = 10004,
		[global::ProtoBuf.ProtoEnum(Name = @"uc", Value = 10005)]
		uc = 10005,
		[global::ProtoBuf.ProtoEnum(Name = @"oppo", Value = 10006)]
		oppo = 10006,
		[global::ProtoBuf.ProtoEnum(Name = @"baidu", Value = 10007)]
		baidu = 10007,
		[global::ProtoBuf.ProtoEnum(Name = @"iapppay", Value = 10008)]
		iapppay = 10008,
		[global::ProtoBuf.ProtoEnum(Name = @"xiaomi", Value = 10009)]
		xiaomi = 10009,
		[global::ProtoBuf.ProtoEnum(Name = @"vivo", Value = 10010)]
		vivo = 10010,
		[global::ProtoBuf.ProtoEnum(Name = @"lianxiang", Value = 10011)]
		lianxiang = 10011,
		[global::ProtoBuf.ProtoEnum(Name = @"huawei", Value = 10012)]
		huawei = 10012,
		[global::ProtoBuf.ProtoEnum(Name = @"sougou", Value = 10013)]
		sougou = 10013,
		[global::ProtoBuf.ProtoEnum(Name = @"qihoo", Value = 10014)]
		qihoo = 10014,
		[global::ProtoBuf.ProtoEnum(Name = @"jinli", Value = 10015)]
		jinli = 10015,
		[global::ProtoBuf.ProtoEnum(Name = @"muzhiwan", Value = 10016)]
		muzhiwan = 10016,
		[global::ProtoBuf.ProtoEnum(Name = @"yingyonghui", Value = 10017)]
		yingyonghui = 10017,
		[global::ProtoBuf.ProtoEnum(Name = @"pps", Value = 10018)]
		pps = 10018,
		[global::ProtoBuf.ProtoEnum(Name = @"htc", Value = 10019)]
		htc = 10019,
		[global::ProtoBuf.ProtoEnum(Name = @"kugou", Value = 10020)]
		kugou = 10020,
		[global::ProtoBuf.ProtoEnum(Name = @"kupai", Value = 10021)]
		kupai = 10021,
		[global::ProtoBuf.ProtoEnum(Name = @"p4399", Value = 10022)]
		p4399 = 10022,
		[global::ProtoBuf.ProtoEnum(Name = @"yybWS", Value = 10023)]
		yybWS = 10023,
		[global::ProtoBuf.ProtoEnum(Name = @"youku", Value = 10024)]
		youku = 10024,
		[global::ProtoBuf.ProtoEnum(Name = @"wandoujia", Value = 10025)]
		wandoujia = 10025,
		[global::ProtoBuf.ProtoEnum(Name = @"anzhi", Value = 10026)]
		anzhi = 10026,
		[global::ProtoBuf.ProtoEnum(Name = @"meizu", Value = 10027)]
		meizu = 10027,
		[global::ProtoBuf.ProtoEnum(Name = @"bfyy", Value = 10028)]
		bfyy = 10028,
		[global::ProtoBuf.ProtoEnum(Name = @"xinlang", Value = 10029)]
		xinlang = 10029,
		[global::ProtoBuf.ProtoEnum(Name = @"pptv", Value = 10030)]
		pptv = 10030,
		[global::ProtoBuf.ProtoEnum(Name = @"dianxin", Value = 10031)]
		dianxin = 10031,
		[global::ProtoBuf.ProtoEnum(Name = @"dangle", Value = 10032)]
		dangle = 10032,
		[global::ProtoBuf.ProtoEnum(Name = @"kuwo", Value = 10033)]
		kuwo = 10033,
		[global::ProtoBuf.ProtoEnum(Name = @"zysc", Value = 10034)]
		zysc = 10034,
		[global::ProtoBuf.ProtoEnum(Name = @"bynk", Value = 10035)]
		bynk = 10035,
		[global::ProtoBuf.ProtoEnum(Name = @"kaopu", Value = 10036)]
		kaopu = 10036,
		[global::ProtoBuf.ProtoEnum(Name = @"ioshd", Value = 10037)]
		ioshd = 10037,
		[global::ProtoBuf.ProtoEnum(Name = @"sqwan", Value = 10038)]
		sqwan = 10038,
		[global::ProtoBuf.ProtoEnum(Name = @"kpzs", Value = 10039)]
		kpzs = 10039,
		[global::ProtoBuf.ProtoEnum(Name = @"shoumeng", Value = 10040)]
		shoumeng = 10040,
		[global::ProtoBuf.ProtoEnum(Name = @"leshi", Value = 10041)]
		leshi = 10041,
		[global::ProtoBuf.ProtoEnum(Name = @"cczs", Value = 10042)]
		cczs = 10042,
		[global::ProtoBuf.ProtoEnum(Name = @"yy", Value = 10043)]
		yy = 10043,
		[global::ProtoBuf.ProtoEnum(Name = @"lesc", Value = 10044)]
		lesc = 10044,
		[global::ProtoBuf.ProtoEnum(Name = @"byz", Value = 10045)]
		byz = 10045,
		[global::ProtoBuf.ProtoEnum(Name = @"byzhan", Value = 10046)]
		byzhan = 10046,
		[global::ProtoBuf.ProtoEnum(Name = @"dfzr", Value = 10047)]
		dfzr = 10047,
		[global::ProtoBuf.ProtoEnum(Name = @"banyws", Value = 10048)]
		banyws = 10048,
		[global::ProtoBuf.ProtoEnum(Name = @"bayws", Value = 10049)]
		bayws = 10049,
		[global::ProtoBuf.ProtoEnum(Name = @"xjsb", Value = 10051)]
		xjsb = 10051,
		[global::ProtoBuf.ProtoEnum(Name = @"llkj", Value = 10052)]
		llkj = 10052,
		[global::ProtoBuf.ProtoEnum(Name = @"anqu", Value = 10054)]
		anqu = 10054,
		[global::ProtoBuf.ProtoEnum(Name = @"youxiqun", Value = 10055)]
		youxiqun = 10055,
		[global::ProtoBuf.ProtoEnum(Name = @"rongyao", Value = 10056)]
		rongyao = 10056,
		[global::ProtoBuf.ProtoEnum(Name = @"youai", Value = 10057)]
		youai = 10057,
		[global::ProtoBuf.ProtoEnum(Name = @"papa", Value = 10058)]
		papa = 10058,
		[global::ProtoBuf.ProtoEnum(Name = @"papa_special", Value = 10059)]
		papa_special = 10059,
		[global::ProtoBuf.ProtoEnum(Name = @"litian", Value = 10060)]
		litian = 10060,
		[global::ProtoBuf.ProtoEnum(Name = @"wuqik", Value = 10061)]
		wuqik = 10061,
		[global::ProtoBuf.ProtoEnum(Name = @"youai_new", Value = 10062)]
		youai_new = 10062,
		[global::ProtoBuf.ProtoEnum(Name = @"UMC", Value = 10063)]
		UMC = 10063,
		[global::ProtoBuf.ProtoEnum(Name = @"tortador_android", Value = 10067)]
		tortador_android = 10067,
		[global::ProtoBuf.ProtoEnum(Name = @"tortador_android_yyb", Value = 10068)]
		tortador_android_yyb = 10068,
		/// <summary>
		/// After 10068 the list jumps to 11001, and every number in between is unnamed.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"yqyx", Value = 11001)]
		yqyx = 11001,
		[global::ProtoBuf.ProtoEnum(Name = @"yqyx_mc", Value = 11002)]
		yqyx_mc = 11002,
		[global::ProtoBuf.ProtoEnum(Name = @"yn_android", Value = 12001)]
		yn_android = 12001,
		[global::ProtoBuf.ProtoEnum(Name = @"yn_ios", Value = 12002)]
		yn_ios = 12002,
		[global::ProtoBuf.ProtoEnum(Name = @"hg_tiger", Value = 12100)]
		hg_tiger = 12100,
		/// <summary>
		/// Source order is not numeric order here: 14005 and 14006 come before 14001 and 14002.
		/// Comparison and serialization use only the number, and Enum.GetValues returns members
		/// sorted by value, so this ordering changes nothing at run time.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"allaZo", Value = 14005)]
		allaZo = 14005,
		[global::ProtoBuf.ProtoEnum(Name = @"allaZo_mfp", Value = 14006)]
		allaZo_mfp = 14006,
		[global::ProtoBuf.ProtoEnum(Name = @"allaZo_az", Value = 14001)]
		allaZo_az = 14001,
		[global::ProtoBuf.ProtoEnum(Name = @"allaZo_google", Value = 14002)]
		allaZo_google = 14002,
		/// <summary>
		/// 16001 and 16002 are likewise declared ahead of the 15001 to 15302 block that follows.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"rb_ios", Value = 16001)]
		rb_ios = 16001,
		[global::ProtoBuf.ProtoEnum(Name = @"rb_android", Value = 16002)]
		rb_android = 16002,
		/// <summary>
		/// This block numbers in groups of hundreds: 15001 to 15002, 15101 to 15105, 15201 to 15203
		/// and 15301 to 15302, leaving the numbers between the groups unnamed.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"iosoversea", Value = 15001)]
		iosoversea = 15001,
		[global::ProtoBuf.ProtoEnum(Name = @"googleoversea", Value = 15002)]
		googleoversea = 15002,
		[global::ProtoBuf.ProtoEnum(Name = @"arab_ios", Value = 15101)]
		arab_ios = 15101,
		[global::ProtoBuf.ProtoEnum(Name = @"arab_android", Value = 15102)]
		arab_android = 15102,
		[global::ProtoBuf.ProtoEnum(Name = @"payssion", Value = 15103)]
		payssion = 15103,
		[global::ProtoBuf.ProtoEnum(Name = @"me_ios", Value = 15104)]
		me_ios = 15104,
		[global::ProtoBuf.ProtoEnum(Name = @"me_google", Value = 15105)]
		me_google = 15105,
		[global::ProtoBuf.ProtoEnum(Name = @"huawei_us", Value = 15201)]
		huawei_us = 15201,
		[global::ProtoBuf.ProtoEnum(Name = @"samsung_us", Value = 15202)]
		samsung_us = 15202,
		[global::ProtoBuf.ProtoEnum(Name = @"paymentwall_us", Value = 15203)]
		paymentwall_us = 15203,
		[global::ProtoBuf.ProtoEnum(Name = @"turkey_ios", Value = 15301)]
		turkey_ios = 15301,
		[global::ProtoBuf.ProtoEnum(Name = @"turkey_android", Value = 15302)]
		turkey_android = 15302,
		/// <summary>
		/// Enum values go on the wire as varints, which take two bytes for 128 through 16383 and
		/// three from 16384 on; every identifier from 10002 to 16002 fits in two bytes, while 20003
		/// and 20004 need three.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"dzfml", Value = 20003)]
		dzfml = 20003,
		[global::ProtoBuf.ProtoEnum(Name = @"ldyx", Value = 20004)]
		ldyx = 20004
	}
}
