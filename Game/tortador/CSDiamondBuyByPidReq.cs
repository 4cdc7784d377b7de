/*
 * Holds a diamond-bag purchase request as a protobuf-net message. It carries two int ids on tags 1
 * and 2, an orderid string and a pay_way string, and five optional nested payment sub-messages on
 * tags 3, 5, 6, 8 and 9. protobuf-net reads and writes members by tag number only, so the tags
 * must stay fixed while the property names may change. The class checks nothing: any mix of the
 * sub-messages may be set, and a null one is left out.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDiamondBuyByPidReq")]
    public class CSDiamondBuyByPidReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written as a plain varint (TwosComplement), so a negative value takes ten bytes on the
        /// wire. The class keeps no presence flag, so after reading, a 0 and an absent field look
        /// the same.
        /// </summary>
        private int _diamond_bagid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"diamond_bagid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamond_bagid
        {
            get { return _diamond_bagid; }
            set { _diamond_bagid = value; }
        }
        private int _p_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"p_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int p_id
        {
            get { return _p_id; }
            set { _p_id = value; }
        }
        /// <summary>
        /// Each payment sub-message in this class is a length-delimited nested message. A null
        /// value is not written, and an absent field reads back as null.
        /// </summary>
        private google_payInfo _google_pay;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"google_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public google_payInfo google_pay
        {
            get { return _google_pay; }
            set { _google_pay = value; }
        }
        /// <summary>
        /// Strings are sent as UTF-8 length-delimited bytes. A null is left out and reads back as
        /// null, not as an empty string.
        /// </summary>
        private string _orderid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        private samsung_payInfo _samsung_pay;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"samsung_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public samsung_payInfo samsung_pay
        {
            get { return _samsung_pay; }
            set { _samsung_pay = value; }
        }
        private yyb_payInfo _yyb_pay;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"yyb_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public yyb_payInfo yyb_pay
        {
            get { return _yyb_pay; }
            set { _yyb_pay = value; }
        }
        private string _pay_way;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pay_way", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        private ios_payInfo _ios_pay;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ios_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ios_payInfo ios_pay
        {
            get { return _ios_pay; }
            set { _ios_pay = value; }
        }
        private yqyx_payInfo _yqyx_pay;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"yqyx_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public yqyx_payInfo yqyx_pay
        {
            get { return _yqyx_pay; }
            set { _yqyx_pay = value; }
        }
        /// <summary>
        /// Holds fields this class does not declare, so a message that is read and re-sent passes
        /// them on. protobuf-net creates the holder only when asked with createIfMissing set to
        /// true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
