/*
 * Gathers a reply into one protobuf-net message: a required integer, an optional order string and
 * twenty-four optional nested messages. Every nested member starts null and is written only when
 * set, so a sender fills whichever members apply and a reader checks each for null. Nothing in the
 * class limits how many are set at once. Several members share a nested type, so the type alone
 * does not say which member an object belongs to; only the tag does.
 */
namespace tortador
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCDiamondOrderRsp")]
	public class SCDiamondOrderRsp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Required, so it is written on every encode, even when 0.
		/// </summary>
		private int _p_id;
		/// <summary>
		/// Carried under tag 18, numbered after the nested members although declared first; tags of
		/// 16 and up need a two-byte key, here (18&lt;&lt;3)|2 = 146, encoded 0x92 0x01.
		/// </summary>
		private string _orderid = "";
		/// <summary>
		/// Each nested member starts null; the serializer leaves null references out, and a reader
		/// that finds no matching tag keeps null, so a null check tells whether the sender filled a
		/// member.
		/// </summary>
		private iapppay_order _iapppay = null;
		private vivo_order _vivo = null;
		private lianxiang_order _lianxiang = null;
		private huawei_order _huawei = null;
		private jinli_order _jinli = null;
		private yingyonghui_order _yingyonghui = null;
		private htc_order _htc = null;
		private kugou_order _kugou = null;
		private kupai_order _kupai = null;
		private p4399_order _p4399 = null;
		private youku_order _youku = null;
		private wandoujia_order _wandoujia = null;
		private qihoo_order _qihoo = null;
		private meizu_order _meizu = null;
		private dianxin_order _dianxin = null;
		/// <summary>
		/// Same type as _iapppay; only the tag (17 versus 2) separates the two on the wire, so code
		/// that inspects the object's type cannot tell which member it came from.
		/// </summary>
		private iapppay_order _kaopu = null;
		private allaZo_order _allaZo = null;
		private payssion_order _payssion = null;
		private papa_special_order _papa_special = null;
		/// <summary>
		/// First of four members typed general_order (tags 22, 24, 25 and 26); like _kaopu, they
		/// differ only by tag.
		/// </summary>
		private general_order _huawei_us = null;
		private uc_wdj_order _uc_wandoujia = null;
		private general_order _litian = null;
		private general_order _dangle = null;
		private general_order _wuqik = null;
		private global::ProtoBuf.IExtension extensionObject;
		
		public SCDiamondOrderRsp()
		{
		}
		
		/// <summary>
		/// Field 1 with varint wire type, key 0x08; p_id = 7 encodes as 0x08 0x07.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="p_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int p_id
		{
			get { return this._p_id; }
			set { this._p_id = value; }
		}
		/// <summary>
		/// With IsRequired false and a default of "", the serializer omits orderid when it equals
		/// "", so a reader cannot tell an empty value from an absent one.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string orderid
		{
			get { return this._orderid; }
			set { this._orderid = value; }
		}
		/// <summary>
		/// Setting a nested member to null drops it from the output; assigning an instance makes
		/// the serializer write it as a length-prefixed nested message under its tag.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="iapppay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public iapppay_order iapppay
		{
			get { return this._iapppay; }
			set { this._iapppay = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="vivo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public vivo_order vivo
		{
			get { return this._vivo; }
			set { this._vivo = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="lianxiang", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public lianxiang_order lianxiang
		{
			get { return this._lianxiang; }
			set { this._lianxiang = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="huawei", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public huawei_order huawei
		{
			get { return this._huawei; }
			set { this._huawei = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="jinli", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public jinli_order jinli
		{
			get { return this._jinli; }
			set { this._jinli = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="yingyonghui", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public yingyonghui_order yingyonghui
		{
			get { return this._yingyonghui; }
			set { this._yingyonghui = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="htc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public htc_order htc
		{
			get { return this._htc; }
			set { this._htc = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="kugou", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public kugou_order kugou
		{
			get { return this._kugou; }
			set { this._kugou = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="kupai", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public kupai_order kupai
		{
			get { return this._kupai; }
			set { this._kupai = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="p4399", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public p4399_order p4399
		{
			get { return this._p4399; }
			set { this._p4399 = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="youku", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public youku_order youku
		{
			get { return this._youku; }
			set { this._youku = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="wandoujia", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public wandoujia_order wandoujia
		{
			get { return this._wandoujia; }
			set { this._wandoujia = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="qihoo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public qihoo_order qihoo
		{
			get { return this._qihoo; }
			set { this._qihoo = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="meizu", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public meizu_order meizu
		{
			get { return this._meizu; }
			set { this._meizu = value; }
		}
		/// <summary>
		/// Tag 16 is the first whose key exceeds one byte: (16&lt;&lt;3)|2 = 130, encoded 0x82
		/// 0x01.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="dianxin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public dianxin_order dianxin
		{
			get { return this._dianxin; }
			set { this._dianxin = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="kaopu", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public iapppay_order kaopu
		{
			get { return this._kaopu; }
			set { this._kaopu = value; }
		}
		/// <summary>
		/// Tag 19 follows the 18 held by orderid, so tags 1 to 26 are all taken; a new member needs
		/// an unused number, 27 or higher, because reusing one would make old and new messages
		/// decode into the wrong member.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="allaZo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public allaZo_order allaZo
		{
			get { return this._allaZo; }
			set { this._allaZo = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="payssion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public payssion_order payssion
		{
			get { return this._payssion; }
			set { this._payssion = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name="papa_special", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public papa_special_order papa_special
		{
			get { return this._papa_special; }
			set { this._papa_special = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name="huawei_us", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public general_order huawei_us
		{
			get { return this._huawei_us; }
			set { this._huawei_us = value; }
		}
		/// <summary>
		/// Tag 23's nested type holds eleven required strings, making it one of the larger members
		/// to encode when set.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name="uc_wandoujia", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public uc_wdj_order uc_wandoujia
		{
			get { return this._uc_wandoujia; }
			set { this._uc_wandoujia = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name="litian", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public general_order litian
		{
			get { return this._litian; }
			set { this._litian = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name="dangle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public general_order dangle
		{
			get { return this._dangle; }
			set { this._dangle = value; }
		}
		/// <summary>
		/// Tag 26 is the highest tag in use.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name="wuqik", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public general_order wuqik
		{
			get { return this._wuqik; }
			set { this._wuqik = value; }
		}
		
		/// <summary>
		/// Tags unknown to this class found while decoding, such as members above 26 from a newer
		/// sender, are held in extensionObject and written back on re-encode; with createIfMissing
		/// false the call returns null when nothing was stored.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	
}
