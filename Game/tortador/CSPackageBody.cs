 /*
  * Defines the protobuf-net contract for a request envelope: every public property wraps one
  * optional nested message under a fixed field number. When protobuf-net writes an instance, each
  * non-null property becomes a key (the number shifted left three bits, OR'd with wire type 2),
  * then a varint length, then the nested body. When it reads, it fills the property whose number
  * it meets. Numbers the class does not declare go to the extension object behind the IExtensible
  * method at the end, so they survive a read-then-write round trip. No member reads another, so
  * properties may be set in any order or combination.
  */
 using System;
using System.Net.Sockets;

namespace tortador
{
    /// <summary>
    /// Envelope for one client request: each property is an optional nested message keyed by its
    /// field number. Nothing in this class limits how many properties are set at once, and each
    /// non-null one is serialized.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPackageBody")]
    public partial class CSPackageBody : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Every backing field starts null, and null means the field is absent: protobuf-net writes
        /// nothing for it, so an envelope with no property set serializes to zero bytes.
        /// </summary>
        private CSLogicNewUserReq _newUserReq = null;
        /// <summary>
        /// Only the number 1 is sent on the wire, never the Name string. Changing or reusing a
        /// number breaks compatibility with the server. Renaming the property or its Name is
        /// wire-neutral.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newUserReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSLogicNewUserReq newUserReq
        {
            // The getter and setter store the reference as given and do no validation or copying.
            // A message object assigned here is written in whatever state it is in when
            // serialization runs.
            get { return _newUserReq; }
            // Number 1 gives key 1 << 3 | 2 = 10, the single byte 0x0A, so this member costs one
            // key byte, a length prefix and the body. Assigning null here drops all three from the
            // next write.
            set { _newUserReq = value; }
        }
        /// <summary>
        /// Each backing field is touched only by its own property. protobuf-net reaches the value
        /// through the property because the ProtoMember attribute sits on the property, not the
        /// field, so any change to how a value is stored belongs in the accessors.
        /// </summary>
        private CSDataEyeInfoReq _dataeyeinfoReq = null;
        /// <summary>
        /// Field numbers do not follow declaration order: 64 sits between 1 and 50. Member order in
        /// this file has no effect on matching fields when reading; lookup is by number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"dataeyeinfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSDataEyeInfoReq dataeyeinfoReq
        {
            // Key 514 for number 64 goes out as two bytes, 0x82 0x04: first the low seven bits (2)
            // with the continuation bit set, then 514 >> 7 = 4. A reader that meets those bytes
            // decodes a CSDataEyeInfoReq and hands it to the setter below.
            get { return _dataeyeinfoReq; }
            // If a stream carries number 64 twice, the protobuf format treats the second body as a
            // merge into the first message rather than a replacement, so the property ends up
            // holding one combined message.
            set { _dataeyeinfoReq = value; }
        }
        /// <summary>
        /// Key 402 for number 50 is written as 0x92 0x03: 402 - 3 * 128 = 18, which becomes 0x92
        /// once the continuation bit 0x80 is added, and the quotient 3 follows.
        /// </summary>
        private CSConnectServerReq _ConnectServerReq = null;
        /// <summary>
        /// 50 and 51 need two-byte keys: 50 &lt;&lt; 3 | 2 = 402.
        /// </summary>
        [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"ConnectServerReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSConnectServerReq ConnectServerReq
        {
            // The getter has no side effects and never creates an instance. Code that takes a
            // connect request from a decoded envelope must handle null, which is what it gets
            // whenever number 50 was absent from the stream.
            get { return _ConnectServerReq; }
            // Because IsRequired is false, a stream without number 50 decodes without error and
            // simply leaves this property null.
            set { _ConnectServerReq = value; }
        }
        /// <summary>
        /// If the same message instance is held here and in another property, its bytes are written
        /// twice, once per number. A read then builds two separate objects, so shared identity
        /// between properties does not survive a round trip.
        /// </summary>
        private CSRouterGetReq _RouterGetReq = null;
        /// <summary>
        /// 51 &lt;&lt; 3 | 2 = 410, sent as 0x9A 0x03. The 2 in the low three bits is the
        /// length-delimited wire type that DataFormat.Default selects for a nested message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"RouterGetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSRouterGetReq RouterGetReq
        {
            // Switching DataFormat to Group on any member would write start and end group markers
            // (wire types 3 and 4) instead of a length prefix. Peers expecting the current
            // encoding could then no longer parse that number.
            get { return _RouterGetReq; }
            // A peer that still decodes number 51 with the earlier message type reads the bytes by
            // that type's own field numbers. Swapping a member's type under an existing number
            // therefore breaks compatibility just as renumbering does.
            set { _RouterGetReq = value; }
        }
        /// <summary>
        /// The body written under 110 carries a varint length before it. A 100-byte CSClientLogReq
        /// gets the single length byte 0x64, while a 200-byte one needs 0xC8 0x01, one byte more.
        /// </summary>
        private CSClientLogReq _ClientLogReq = null;
        /// <summary>
        /// 110 and 115 are not adjacent numbers. Changing either number would make messages stored
        /// with the old number land in the extension store instead of this property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(110, IsRequired = false, Name=@"ClientLogReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSClientLogReq ClientLogReq
        {
            // 110 << 3 | 2 = 882 = 6 * 128 + 114, so the key bytes are 0xF2 0x06.
            get { return _ClientLogReq; }
            // Null removes number 110 from the output entirely. A non-null message whose own
            // fields are all unset is different: it still writes its two key bytes and a zero
            // length, three bytes in total.
            set { _ClientLogReq = value; }
        }
        /// <summary>
        /// Once a request body passes 127 bytes it pays a second length byte, and once it passes
        /// 16383 bytes it pays a third. Lengths 127, 128 and 16384 encode as 0x7F, 0x80 0x01 and
        /// 0x80 0x80 0x01.
        /// </summary>
        private CSClientInfoReq _ClientInfoReq = null;
        /// <summary>
        /// 115 &lt;&lt; 3 | 2 = 922 = 7 * 128 + 26, giving key bytes 0x9A 0x07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(115, IsRequired = false, Name=@"ClientInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSClientInfoReq ClientInfoReq
        {
            // A read into a fresh envelope sets only the properties whose numbers occur. After
            // decoding, every getter other than those for the numbers the sender wrote returns
            // null, and reading zero bytes leaves all of them null.
            get { return _ClientInfoReq; }
            set { _ClientInfoReq = value; }
        }
        /// <summary>
        /// The protobuf format reserves numbers 19000 to 19999 and caps numbers at 536870911. A
        /// number chosen for a new member must avoid that range and limit as well as every number
        /// already used here.
        /// </summary>
        private CSRenameReq _RenameReq = null;
        /// <summary>
        /// Numbers are sparse, so adding a new field means choosing a number that no property here
        /// uses. Two properties with the same number make protobuf-net reject the type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(133, IsRequired = false, Name=@"RenameReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSRenameReq RenameReq
        {
            // 133 << 3 | 2 = 1066 = 8 * 128 + 42, so the key bytes are 0xAA 0x08.
            get { return _RenameReq; }
            // Nothing ties this member to any other: if both RenameReq (133) and roleRename (79)
            // are set, both are written and a reader gets both back.
            set { _RenameReq = value; }
        }
        private CSChangeCodeReq _ChangeCodeReq = null;
        /// <summary>
        /// 140 &lt;&lt; 3 | 2 = 1122 = 8 * 128 + 98, key bytes 0xE2 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(140, IsRequired = false, Name=@"ChangeCodeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChangeCodeReq ChangeCodeReq
        {
            // Assigning the same request object again only stores the same reference; nothing
            // counts or tracks assignments, so repeated sets leave exactly one field to write.
            get { return _ChangeCodeReq; }
            set { _ChangeCodeReq = value; }
        }
        private CSResetModelReq _ResetModelReq = null;
        /// <summary>
        /// 264 &lt;&lt; 3 | 2 = 2114 = 16 * 128 + 66, key bytes 0xC2 0x10. From number 256 onward
        /// the second key byte is at least 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(264, IsRequired = false, Name=@"ResetModelReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSResetModelReq ResetModelReq
        {
            // ResetModelReq at 264 and noticeClient at 266 bracket titleHideReq at 265, so three
            // unrelated requests have neighbouring keys 2114, 2122 and 2130.
            get { return _ResetModelReq; }
            set { _ResetModelReq = value; }
        }
        /// <summary>
        /// The member type must be one protobuf-net can serialize as a message. If it cannot,
        /// protobuf-net fails when it first builds its model for CSPackageBody, which stops every
        /// member of the envelope from being written, not just this one.
        /// </summary>
        private CSRoleRename _roleRename = null;
        /// <summary>
        /// 79 &lt;&lt; 3 | 2 = 634 = 4 * 128 + 122, key bytes 0xFA 0x04.
        /// </summary>
        [global::ProtoBuf.ProtoMember(79, IsRequired = false, Name=@"roleRename", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSRoleRename roleRename
        {
            get { return _roleRename; }
            set { _roleRename = value; }
        }
        private CSRoleIsOnline _roleIsOnline = null;
        /// <summary>
        /// 241 &lt;&lt; 3 | 2 = 1930 = 15 * 128 + 10, key bytes 0x8A 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(241, IsRequired = false, Name=@"roleIsOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSRoleIsOnline roleIsOnline
        {
            get { return _roleIsOnline; }
            set { _roleIsOnline = value; }
        }
        private CSNoticeClient _noticeClient = null;
        /// <summary>
        /// 266 &lt;&lt; 3 | 2 = 2130 = 16 * 128 + 82, key bytes 0xD2 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(266, IsRequired = false, Name=@"noticeClient", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSNoticeClient noticeClient
        {
            get { return _noticeClient; }
            set { _noticeClient = value; }
        }
        /// <summary>
        /// Number 2 keeps a one-byte key: 2 &lt;&lt; 3 | 2 = 18, the byte 0x12.
        /// </summary>
        private CSBagSellReq _bagSellReq = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bagSellReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBagSellReq bagSellReq
        {
            // A bagSellReq body of 3 bytes serializes here as 0x12, the length 0x03 and the three
            // body bytes, five bytes in total.
            get { return _bagSellReq; }
            set { _bagSellReq = value; }
        }
        private CSBagBatchSellReq _bagBatchSellReq = null;
        /// <summary>
        /// 81 &lt;&lt; 3 | 2 = 650 = 5 * 128 + 10, key bytes 0x8A 0x05. Number 241 above also
        /// starts with 0x8A (0x8A 0x0F), so the first byte alone does not identify a field; a
        /// reader must decode the whole varint before it can tell the numbers apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(81, IsRequired = false, Name=@"bagBatchSellReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBagBatchSellReq bagBatchSellReq
        {
            get { return _bagBatchSellReq; }
            set { _bagBatchSellReq = value; }
        }
        private CSBagComposeReq _bagComposeReq = null;
        /// <summary>
        /// 13 &lt;&lt; 3 | 2 = 106, the single byte 0x6A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"bagComposeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBagComposeReq bagComposeReq
        {
            get { return _bagComposeReq; }
            set { _bagComposeReq = value; }
        }
        /// <summary>
        /// Writing an envelope costs, for each set member, its key bytes, its length varint and its
        /// body. With bagComposeReq (13) and multibagComposeReq (295) both set, each with a 10-byte
        /// body, the total is (1 + 1 + 10) + (2 + 1 + 10) = 25 bytes.
        /// </summary>
        private CSBagMultiComposeReq _multibagComposeReq = null;
        /// <summary>
        /// 295 &lt;&lt; 3 | 2 = 2362 = 18 * 128 + 58, key bytes 0xBA 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(295, IsRequired = false, Name=@"multibagComposeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBagMultiComposeReq multibagComposeReq
        {
            get { return _multibagComposeReq; }
            set { _multibagComposeReq = value; }
        }
        private CSBagSendItemReq _bagSendItemReq = null;
        /// <summary>
        /// 134 &lt;&lt; 3 | 2 = 1074 = 8 * 128 + 50, key bytes 0xB2 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(134, IsRequired = false, Name=@"bagSendItemReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBagSendItemReq bagSendItemReq
        {
            get { return _bagSendItemReq; }
            set { _bagSendItemReq = value; }
        }
        private CSBagGiftUseReq _bagGiftUseReq = null;
        /// <summary>
        /// 176 &lt;&lt; 3 | 2 = 1410 = 11 * 128 + 2, key bytes 0x82 0x0B.
        /// </summary>
        [global::ProtoBuf.ProtoMember(176, IsRequired = false, Name=@"bagGiftUseReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBagGiftUseReq bagGiftUseReq
        {
            get { return _bagGiftUseReq; }
            set { _bagGiftUseReq = value; }
        }
        private CSBagAutoComposeReq _autoBagComposeReq = null;
        /// <summary>
        /// 294 &lt;&lt; 3 | 2 = 2354 = 18 * 128 + 50, key bytes 0xB2 0x12. Its neighbour 295
        /// differs only in the first byte, 0xBA, because consecutive numbers give keys eight apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(294, IsRequired = false, Name=@"autoBagComposeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBagAutoComposeReq autoBagComposeReq
        {
            get { return _autoBagComposeReq; }
            set { _autoBagComposeReq = value; }
        }
        /// <summary>
        /// When protobuf-net reads number 3, it builds a CSCardSummonReq from the body and assigns
        /// it through the setter. The setter is therefore the single point where decoded data
        /// enters this member.
        /// </summary>
        private CSCardSummonReq _cardSummon = null;
        /// <summary>
        /// 3 uses a one-byte key: 3 &lt;&lt; 3 | 2 = 26.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cardSummon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCardSummonReq cardSummon
        {
            // A cardSummon body of 5 bytes costs one key byte (26), one length byte (5) and the
            // body, 7 bytes in all.
            get { return _cardSummon; }
            set { _cardSummon = value; }
        }
        private CSCardWearReq _cardWear = null;
        /// <summary>
        /// 8 &lt;&lt; 3 | 2 = 66, the single byte 0x42.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cardWear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCardWearReq cardWear
        {
            get { return _cardWear; }
            set { _cardWear = value; }
        }
        private CSCardAdvReq _cardAdv = null;
        /// <summary>
        /// 9 &lt;&lt; 3 | 2 = 74, the single byte 0x4A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"cardAdv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCardAdvReq cardAdv
        {
            get { return _cardAdv; }
            set { _cardAdv = value; }
        }
        /// <summary>
        /// Holds fields whose numbers are not declared above, so a message read with this class and
        /// written again keeps them rather than dropping them.
        /// </summary>
        private CSCardStarUpReq _cardStarUp = null;
        /// <summary>
        /// protobuf-net calls this to reach the unknown-field store. With createIfMissing false it
        /// may return null, and no storage is allocated until an unknown field actually arrives.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"cardStarUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCardStarUpReq cardStarUp
        {
            // 10 << 3 | 2 = 82, the single byte 0x52; these accessors behave like every other pair
            // in the class.
            get { return _cardStarUp; }
            set { _cardStarUp = value; }
        }
        private CSCardChangeTeamMember _CardChangeTeamMember = null;
        /// <summary>
        /// 73 &lt;&lt; 3 | 2 = 586 = 4 * 128 + 74, key bytes 0xCA 0x04.
        /// </summary>
        [global::ProtoBuf.ProtoMember(73, IsRequired = false, Name=@"CardChangeTeamMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCardChangeTeamMember CardChangeTeamMember
        {
            get { return _CardChangeTeamMember; }
            set { _CardChangeTeamMember = value; }
        }
        /// <summary>
        /// A reader that does not know number 235 skips it by its wire type. Type 2 tells it to
        /// read the length varint and jump that many bytes, which is how a decoder steps over
        /// members it lacks.
        /// </summary>
        private CSCardZhuLingReq _cardZhuLing = null;
        /// <summary>
        /// 235 &lt;&lt; 3 | 2 = 1882 = 14 * 128 + 90, key bytes 0xDA 0x0E.
        /// </summary>
        [global::ProtoBuf.ProtoMember(235, IsRequired = false, Name=@"cardZhuLing", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCardZhuLingReq cardZhuLing
        {
            get { return _cardZhuLing; }
            set { _cardZhuLing = value; }
        }
        private CSCardMJTangReq _MJTang = null;
        /// <summary>
        /// 236 &lt;&lt; 3 | 2 = 1890 = 14 * 128 + 98, key bytes 0xE2 0x0E.
        /// </summary>
        [global::ProtoBuf.ProtoMember(236, IsRequired = false, Name=@"MJTang", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCardMJTangReq MJTang
        {
            get { return _MJTang; }
            set { _MJTang = value; }
        }
        private CSCardBurnSoulChoiceReq _cardBurnSoulChoice = null;
        /// <summary>
        /// 326, 327 and 328 give keys 2610, 2618 and 2626, sent as 0xB2 0x14, 0xBA 0x14 and 0xC2
        /// 0x14; each step of one number adds 8 to the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(326, IsRequired = false, Name=@"cardBurnSoulChoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCardBurnSoulChoiceReq cardBurnSoulChoice
        {
            get { return _cardBurnSoulChoice; }
            set { _cardBurnSoulChoice = value; }
        }
        private CSCardBurnSoulUpReq _cardBurnSoulUp = null;
        [global::ProtoBuf.ProtoMember(327, IsRequired = false, Name=@"cardBurnSoulUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCardBurnSoulUpReq cardBurnSoulUp
        {
            get { return _cardBurnSoulUp; }
            set { _cardBurnSoulUp = value; }
        }
        private CSCardBurnSoulSwitchReq _cardBurnSoulSwitch = null;
        [global::ProtoBuf.ProtoMember(328, IsRequired = false, Name=@"cardBurnSoulSwitch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCardBurnSoulSwitchReq cardBurnSoulSwitch
        {
            get { return _cardBurnSoulSwitch; }
            set { _cardBurnSoulSwitch = value; }
        }
        private CSGMExecute _gmExecute = null;
        /// <summary>
        /// 12 &lt;&lt; 3 | 2 = 98, the single byte 0x62.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"gmExecute", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGMExecute gmExecute
        {
            get { return _gmExecute; }
            set { _gmExecute = value; }
        }
        /// <summary>
        /// Members set in one envelope are independent on the wire. Setting both pworldStartReq and
        /// pworldFinishReq writes two separate fields, and the format gives neither one precedence
        /// over the other.
        /// </summary>
        private CSPworldStartReq _pworldStartReq = null;
        /// <summary>
        /// 14 &lt;&lt; 3 | 2 = 114, the single byte 0x72.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"pworldStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPworldStartReq pworldStartReq
        {
            // If a length prefix promises more bytes than the stream still holds, protobuf-net
            // fails the whole read rather than returning a partly filled envelope.
            get { return _pworldStartReq; }
            set { _pworldStartReq = value; }
        }
        /// <summary>
        /// Numbers 14 to 17 straddle the boundary between one- and two-byte keys. Moving
        /// pworldFinishReq from 15 to any higher number would add one byte to every message that
        /// carries it.
        /// </summary>
        private CSPworldFinishReq _pworldFinishReq = null;
        /// <summary>
        /// 15 is the highest number with a one-byte key: 15 &lt;&lt; 3 | 2 = 122, which is below
        /// 128.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"pworldFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPworldFinishReq pworldFinishReq
        {
            get { return _pworldFinishReq; }
            set { _pworldFinishReq = value; }
        }
        /// <summary>
        /// pworldGetrewardReq at 16 and pworldSweepReq at 17 both pay two key bytes. A body of b
        /// bytes under 16 therefore costs 2 + 1 + b bytes while b stays below 128.
        /// </summary>
        private CSPworldGetrewardReq _pworldGetrewardReq = null;
        /// <summary>
        /// From 16 upward the key takes two bytes: 16 &lt;&lt; 3 | 2 = 130, which is at least 128.
        /// Two-byte keys run up to number 2047, since 2047 &lt;&lt; 3 | 2 = 16378 is below 16384.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"pworldGetrewardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPworldGetrewardReq pworldGetrewardReq
        {
            get { return _pworldGetrewardReq; }
            set { _pworldGetrewardReq = value; }
        }
        private CSPworldSweepReq _pworldSweepReq = null;
        /// <summary>
        /// 17 &lt;&lt; 3 | 2 = 138 = 128 + 10, key bytes 0x8A 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"pworldSweepReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPworldSweepReq pworldSweepReq
        {
            get { return _pworldSweepReq; }
            set { _pworldSweepReq = value; }
        }
        private CSPworldPauseReq _pworldPauseReq = null;
        /// <summary>
        /// 28 &lt;&lt; 3 | 2 = 226 = 128 + 98, key bytes 0xE2 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"pworldPauseReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPworldPauseReq pworldPauseReq
        {
            get { return _pworldPauseReq; }
            set { _pworldPauseReq = value; }
        }
        private CSPworldQuitReq _pworldQuitReq = null;
        /// <summary>
        /// 37 &lt;&lt; 3 | 2 = 298 = 2 * 128 + 42, key bytes 0xAA 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"pworldQuitReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPworldQuitReq pworldQuitReq
        {
            get { return _pworldQuitReq; }
            set { _pworldQuitReq = value; }
        }
        private CSPworldBuySweeptimesReq _pworldBuySweeptimesReq = null;
        /// <summary>
        /// 57 &lt;&lt; 3 | 2 = 458 = 3 * 128 + 74, key bytes 0xCA 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"pworldBuySweeptimesReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPworldBuySweeptimesReq pworldBuySweeptimesReq
        {
            get { return _pworldBuySweeptimesReq; }
            set { _pworldBuySweeptimesReq = value; }
        }
        private CSPworldBuyPower _pworldBuyPower = null;
        /// <summary>
        /// 247 &lt;&lt; 3 | 2 = 1978 = 15 * 128 + 58, key bytes 0xBA 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(247, IsRequired = false, Name=@"pworldBuyPower", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPworldBuyPower pworldBuyPower
        {
            get { return _pworldBuyPower; }
            set { _pworldBuyPower = value; }
        }
        /// <summary>
        /// Neither accessor looks at the other members, so clearing one property never clears
        /// another. An envelope reused for a second request keeps every member from the first until
        /// each is set back to null.
        /// </summary>
        private CSLevupSkillReq _LevUpSkillRep = null;
        /// <summary>
        /// 18 &lt;&lt; 3 | 2 = 146 = 128 + 18, key bytes 0x92 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"LevUpSkillRep", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSLevupSkillReq LevUpSkillRep
        {
            get { return _LevUpSkillRep; }
            set { _LevUpSkillRep = value; }
        }
        private CSAdvSkillReq _AdvSkillRep = null;
        /// <summary>
        /// 132 &lt;&lt; 3 | 2 = 1058 = 8 * 128 + 34, key bytes 0xA2 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(132, IsRequired = false, Name=@"AdvSkillRep", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSAdvSkillReq AdvSkillRep
        {
            get { return _AdvSkillRep; }
            set { _AdvSkillRep = value; }
        }
        private CSShiPinStrengthReq _spStrength = null;
        /// <summary>
        /// 20 &lt;&lt; 3 | 2 = 162 = 128 + 34, key bytes 0xA2 0x01. It shares its first byte with
        /// 132 above, another case where only the full varint identifies the number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"spStrength", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSShiPinStrengthReq spStrength
        {
            get { return _spStrength; }
            set { _spStrength = value; }
        }
        private CSRankShowInfoReq _RankShowInfoReq = null;
        /// <summary>
        /// 23 through 27 give keys 186, 194, 202, 210 and 218, whose first bytes run 0xBA, 0xC2,
        /// 0xCA, 0xD2 and 0xDA, each followed by 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"RankShowInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSRankShowInfoReq RankShowInfoReq
        {
            get { return _RankShowInfoReq; }
            set { _RankShowInfoReq = value; }
        }
        private CSRankRoleInfoReq _RankRoleInfoReq = null;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"RankRoleInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSRankRoleInfoReq RankRoleInfoReq
        {
            get { return _RankRoleInfoReq; }
            set { _RankRoleInfoReq = value; }
        }
        private CSArenaOpponentInfoReq _arenaOpponentInfoReq = null;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"arenaOpponentInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSArenaOpponentInfoReq arenaOpponentInfoReq
        {
            get { return _arenaOpponentInfoReq; }
            set { _arenaOpponentInfoReq = value; }
        }
        private CSArenaStartReq _arenaStartReq = null;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"arenaStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSArenaStartReq arenaStartReq
        {
            get { return _arenaStartReq; }
            set { _arenaStartReq = value; }
        }
        private CSArenaFinishReq _arenaFinishReq = null;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"arenaFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSArenaFinishReq arenaFinishReq
        {
            get { return _arenaFinishReq; }
            set { _arenaFinishReq = value; }
        }
        private CSRequestShakeReq _RequestShakeReq = null;
        /// <summary>
        /// 30 &lt;&lt; 3 | 2 = 242 = 128 + 114, key bytes 0xF2 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"RequestShakeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSRequestShakeReq RequestShakeReq
        {
            get { return _RequestShakeReq; }
            set { _RequestShakeReq = value; }
        }
        private CSDrawDoReq _drawDo = null;
        /// <summary>
        /// 31 &lt;&lt; 3 | 2 = 250 = 128 + 122, key bytes 0xFA 0x01. 31 is the last number whose
        /// key ends in 0x01, since 32 gives 258.
        /// </summary>
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"drawDo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSDrawDoReq drawDo
        {
            get { return _drawDo; }
            set { _drawDo = value; }
        }
        private SCHeartBeat _heartbeat = null;
        /// <summary>
        /// This property's type follows the SC naming used elsewhere for other types, unlike most
        /// neighbours. It is still encoded as an ordinary nested message under number 32.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"heartbeat", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SCHeartBeat heartbeat
        {
            // 32 << 3 | 2 = 258 = 2 * 128 + 2, so the key is 0x82 0x02. A heartbeat whose own body
            // writes no bytes still costs three bytes here, 0x82 0x02 0x00, with the last byte as
            // the zero length.
            get { return _heartbeat; }
            set { _heartbeat = value; }
        }
        private CSActivityDataReq _activityDataReq = null;
        /// <summary>
        /// 33 &lt;&lt; 3 | 2 = 266 = 2 * 128 + 10, key bytes 0x8A 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"activityDataReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSActivityDataReq activityDataReq
        {
            get { return _activityDataReq; }
            set { _activityDataReq = value; }
        }
        private CSActivityStartReq _activityStartReq = null;
        /// <summary>
        /// 34 and 35 give keys 274 and 282, sent as 0x92 0x02 and 0x9A 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"activityStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSActivityStartReq activityStartReq
        {
            get { return _activityStartReq; }
            set { _activityStartReq = value; }
        }
        private CSActivityFinishReq _activityFinishReq = null;
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"activityFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSActivityFinishReq activityFinishReq
        {
            get { return _activityFinishReq; }
            set { _activityFinishReq = value; }
        }
        private CSActivitySweepReq _activitySweepReq = null;
        /// <summary>
        /// 179 &lt;&lt; 3 | 2 = 1434 = 11 * 128 + 26, key bytes 0x9A 0x0B.
        /// </summary>
        [global::ProtoBuf.ProtoMember(179, IsRequired = false, Name=@"activitySweepReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSActivitySweepReq activitySweepReq
        {
            get { return _activitySweepReq; }
            set { _activitySweepReq = value; }
        }
        /// <summary>
        /// Each request here, including the diamond group at 141 to 143 and 152, is carried exactly
        /// as its own contract writes it. The envelope adds only the key and length around the body
        /// and neither inspects nor alters it.
        /// </summary>
        private CSDiamondBuyByPidReq _diamondBuyByPidReq = null;
        /// <summary>
        /// 141 &lt;&lt; 3 | 2 = 1130 = 8 * 128 + 106, key bytes 0xEA 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(141, IsRequired = false, Name=@"diamondBuyByPidReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSDiamondBuyByPidReq diamondBuyByPidReq
        {
            get { return _diamondBuyByPidReq; }
            set { _diamondBuyByPidReq = value; }
        }
        private CSPlayerCanBuyReq _playerCanBuyReq = null;
        /// <summary>
        /// 335 &lt;&lt; 3 | 2 = 2682 = 20 * 128 + 122, key bytes 0xFA 0x14.
        /// </summary>
        [global::ProtoBuf.ProtoMember(335, IsRequired = false, Name=@"playerCanBuyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPlayerCanBuyReq playerCanBuyReq
        {
            get { return _playerCanBuyReq; }
            set { _playerCanBuyReq = value; }
        }
        private CSDiamondReBuyReq _diamondReBuyReq = null;
        /// <summary>
        /// 142 and 143 give keys 1138 and 1146, sent as 0xF2 0x08 and 0xFA 0x08. Number 144 rolls
        /// over to 0x82 0x09.
        /// </summary>
        [global::ProtoBuf.ProtoMember(142, IsRequired = false, Name=@"diamondReBuyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSDiamondReBuyReq diamondReBuyReq
        {
            get { return _diamondReBuyReq; }
            set { _diamondReBuyReq = value; }
        }
        private CSDiamondCheckReq _diamondcheckReq = null;
        [global::ProtoBuf.ProtoMember(143, IsRequired = false, Name=@"diamondcheckReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSDiamondCheckReq diamondcheckReq
        {
            get { return _diamondcheckReq; }
            set { _diamondcheckReq = value; }
        }
        private CSDiamondOrderReq _diamondorderReq = null;
        /// <summary>
        /// 152 &lt;&lt; 3 | 2 = 1218 = 9 * 128 + 66, key bytes 0xC2 0x09.
        /// </summary>
        [global::ProtoBuf.ProtoMember(152, IsRequired = false, Name=@"diamondorderReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSDiamondOrderReq diamondorderReq
        {
            get { return _diamondorderReq; }
            set { _diamondorderReq = value; }
        }
        private CSDiamondRepeatedReq _diamondrepeatedReq = null;
        /// <summary>
        /// 201 &lt;&lt; 3 | 2 = 1610 = 12 * 128 + 74, key bytes 0xCA 0x0C.
        /// </summary>
        [global::ProtoBuf.ProtoMember(201, IsRequired = false, Name=@"diamondrepeatedReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSDiamondRepeatedReq diamondrepeatedReq
        {
            get { return _diamondrepeatedReq; }
            set { _diamondrepeatedReq = value; }
        }
        /// <summary>
        /// A body of exactly 127 bytes under 233 costs 2 + 1 + 127 = 130 bytes. One more body byte
        /// raises that to 2 + 2 + 128 = 132, because the length prefix grows too.
        /// </summary>
        private CSdiamondcbLogreq _diamondlogReq = null;
        /// <summary>
        /// 233 &lt;&lt; 3 | 2 = 1866 = 14 * 128 + 74, key bytes 0xCA 0x0E.
        /// </summary>
        [global::ProtoBuf.ProtoMember(233, IsRequired = false, Name=@"diamondlogReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSdiamondcbLogreq diamondlogReq
        {
            get { return _diamondlogReq; }
            set { _diamondlogReq = value; }
        }
        private CSPlayerOrderReq _playerOrderReq = null;
        /// <summary>
        /// 336 &lt;&lt; 3 | 2 = 2690 = 21 * 128 + 2, key bytes 0x82 0x15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(336, IsRequired = false, Name=@"playerOrderReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPlayerOrderReq playerOrderReq
        {
            // If a property is removed from this class, data a peer still sends under its number
            // is not lost. It lands in the extension store and is written back unchanged the next
            // time the same object is serialized.
            get { return _playerOrderReq; }
            set { _playerOrderReq = value; }
        }
        private CSMailReadedReq _MailReadedReq = null;
        /// <summary>
        /// 39 &lt;&lt; 3 | 2 = 314 = 2 * 128 + 58, key bytes 0xBA 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"MailReadedReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSMailReadedReq MailReadedReq
        {
            get { return _MailReadedReq; }
            set { _MailReadedReq = value; }
        }
        private CSTaskCommitReq _taskCommit = null;
        /// <summary>
        /// 40 &lt;&lt; 3 | 2 = 322 = 2 * 128 + 66, key bytes 0xC2 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"taskCommit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTaskCommitReq taskCommit
        {
            get { return _taskCommit; }
            set { _taskCommit = value; }
        }
        private CSTaskActiveRewardReq _taskActiveReward = null;
        /// <summary>
        /// 136 &lt;&lt; 3 | 2 = 1090 = 8 * 128 + 66, key bytes 0xC2 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(136, IsRequired = false, Name=@"taskActiveReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTaskActiveRewardReq taskActiveReward
        {
            get { return _taskActiveReward; }
            set { _taskActiveReward = value; }
        }
        private CSChatWorldReq _chatWorld = null;
        /// <summary>
        /// 41 through 44 give keys 330, 338, 346 and 354, whose first bytes run 0xCA, 0xD2, 0xDA
        /// and 0xE2, each followed by 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"chatWorld", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChatWorldReq chatWorld
        {
            get { return _chatWorld; }
            set { _chatWorld = value; }
        }
        private CSChatSocialdReq _chatSocial = null;
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"chatSocial", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChatSocialdReq chatSocial
        {
            get { return _chatSocial; }
            set { _chatSocial = value; }
        }
        private CSChatTeamReq _chatTeam = null;
        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"chatTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChatTeamReq chatTeam
        {
            get { return _chatTeam; }
            set { _chatTeam = value; }
        }
        private CSChatPrivateReq _chatPrivate = null;
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"chatPrivate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChatPrivateReq chatPrivate
        {
            get { return _chatPrivate; }
            set { _chatPrivate = value; }
        }
        private CSChatViewReq _chatView = null;
        /// <summary>
        /// 237 &lt;&lt; 3 | 2 = 1898 = 14 * 128 + 106, key bytes 0xEA 0x0E.
        /// </summary>
        [global::ProtoBuf.ProtoMember(237, IsRequired = false, Name=@"chatView", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChatViewReq chatView
        {
            get { return _chatView; }
            set { _chatView = value; }
        }
        private CSChatTalkReq _chatTalk = null;
        /// <summary>
        /// 244 &lt;&lt; 3 | 2 = 1954 = 15 * 128 + 34, key bytes 0xA2 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(244, IsRequired = false, Name=@"chatTalk", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChatTalkReq chatTalk
        {
            get { return _chatTalk; }
            set { _chatTalk = value; }
        }
        private CSShopBuyItemReq _ShopBuyItemReq = null;
        /// <summary>
        /// 46, 47 and 48 give keys 370, 378 and 386. The first two end in 0x02 (0xF2 0x02 and 0xFA
        /// 0x02), while 386 rolls over to 0x82 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"ShopBuyItemReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSShopBuyItemReq ShopBuyItemReq
        {
            get { return _ShopBuyItemReq; }
            set { _ShopBuyItemReq = value; }
        }
        private CSShopPayUpdateReq _ShopPayUpdateReq = null;
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"ShopPayUpdateReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSShopPayUpdateReq ShopPayUpdateReq
        {
            get { return _ShopPayUpdateReq; }
            set { _ShopPayUpdateReq = value; }
        }
        private CSShopRongluReq _ShopRongluReq = null;
        [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"ShopRongluReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSShopRongluReq ShopRongluReq
        {
            get { return _ShopRongluReq; }
            set { _ShopRongluReq = value; }
        }
        /// <summary>
        /// Deserializing into an envelope that already holds values, rather than a new one, keeps
        /// every member whose number the stream lacks. A caller that reuses envelopes for reads can
        /// therefore see stale members beside fresh ones.
        /// </summary>
        private CSUserBindReq _bindReq = null;
        /// <summary>
        /// 301 &lt;&lt; 3 | 2 = 2410 = 18 * 128 + 106, key bytes 0xEA 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(301, IsRequired = false, Name=@"bindReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSUserBindReq bindReq
        {
            get { return _bindReq; }
            set { _bindReq = value; }
        }
        private CSCrashUpdateReq _crashUpdateReq = null;
        /// <summary>
        /// 52 &lt;&lt; 3 | 2 = 418 = 3 * 128 + 34, key bytes 0xA2 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"crashUpdateReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCrashUpdateReq crashUpdateReq
        {
            get { return _crashUpdateReq; }
            set { _crashUpdateReq = value; }
        }
        private CSLoadUpdateReq _loadUpdateReq = null;
        /// <summary>
        /// 60 &lt;&lt; 3 | 2 = 482 = 3 * 128 + 98, key bytes 0xE2 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"loadUpdateReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSLoadUpdateReq loadUpdateReq
        {
            get { return _loadUpdateReq; }
            set { _loadUpdateReq = value; }
        }
        private CSExpeditionDataReq _expeditionDataReq = null;
        /// <summary>
        /// 59 &lt;&lt; 3 | 2 = 474 = 3 * 128 + 90, key bytes 0xDA 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"expeditionDataReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSExpeditionDataReq expeditionDataReq
        {
            get { return _expeditionDataReq; }
            set { _expeditionDataReq = value; }
        }
        private CSExpeditionOpponentInfoReq _expeditionOpponentInfoReq = null;
        /// <summary>
        /// 53 &lt;&lt; 3 | 2 = 426 = 3 * 128 + 42, key bytes 0xAA 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"expeditionOpponentInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSExpeditionOpponentInfoReq expeditionOpponentInfoReq
        {
            get { return _expeditionOpponentInfoReq; }
            set { _expeditionOpponentInfoReq = value; }
        }
        private CSExpeditionStartReq _expeditionStartReq = null;
        /// <summary>
        /// 72 &lt;&lt; 3 | 2 = 578 = 4 * 128 + 66, key bytes 0xC2 0x04.
        /// </summary>
        [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name=@"expeditionStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSExpeditionStartReq expeditionStartReq
        {
            get { return _expeditionStartReq; }
            set { _expeditionStartReq = value; }
        }
        private CSExpeditionFinishReq _expeditionFinishReq = null;
        /// <summary>
        /// 54, 55 and 56 give keys 434, 442 and 450, sent as 0xB2 0x03, 0xBA 0x03 and 0xC2 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"expeditionFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSExpeditionFinishReq expeditionFinishReq
        {
            get { return _expeditionFinishReq; }
            set { _expeditionFinishReq = value; }
        }
        private CSExpeditionGetRewardReq _expeditionGetRewardReq = null;
        [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"expeditionGetRewardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSExpeditionGetRewardReq expeditionGetRewardReq
        {
            get { return _expeditionGetRewardReq; }
            set { _expeditionGetRewardReq = value; }
        }
        private CSExpeditionRefreshBuffReq _expeditionRefreshBuffReq = null;
        [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"expeditionRefreshBuffReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSExpeditionRefreshBuffReq expeditionRefreshBuffReq
        {
            get { return _expeditionRefreshBuffReq; }
            set { _expeditionRefreshBuffReq = value; }
        }
        private CSExpeditionSummonReq _expeditionSummonReq = null;
        /// <summary>
        /// 75 &lt;&lt; 3 | 2 = 602 = 4 * 128 + 90, key bytes 0xDA 0x04.
        /// </summary>
        [global::ProtoBuf.ProtoMember(75, IsRequired = false, Name=@"expeditionSummonReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSExpeditionSummonReq expeditionSummonReq
        {
            get { return _expeditionSummonReq; }
            set { _expeditionSummonReq = value; }
        }
        private CSExpeditionSweepReq _expeditionSweepReq = null;
        /// <summary>
        /// 180 &lt;&lt; 3 | 2 = 1442 = 11 * 128 + 34, key bytes 0xA2 0x0B.
        /// </summary>
        [global::ProtoBuf.ProtoMember(180, IsRequired = false, Name=@"expeditionSweepReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSExpeditionSweepReq expeditionSweepReq
        {
            get { return _expeditionSweepReq; }
            set { _expeditionSweepReq = value; }
        }
        /// <summary>
        /// protobuf-net finds these members by reflection over their ProtoMember attributes. A
        /// property that loses its attribute stops being written and read, and its number then
        /// counts as unknown and lands in the extension store.
        /// </summary>
        private CSAvatarSetReq _avatarSetReq = null;
        /// <summary>
        /// 61 and 62 give keys 490 and 498, sent as 0xEA 0x03 and 0xF2 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"avatarSetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSAvatarSetReq avatarSetReq
        {
            get { return _avatarSetReq; }
            set { _avatarSetReq = value; }
        }
        private CSAvatarBuyReq _avatarBuyReq = null;
        [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"avatarBuyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSAvatarBuyReq avatarBuyReq
        {
            get { return _avatarBuyReq; }
            set { _avatarBuyReq = value; }
        }
        private CSAvatarStrengthReq _avatarStrengthReq = null;
        /// <summary>
        /// 198 &lt;&lt; 3 | 2 = 1586 = 12 * 128 + 50, key bytes 0xB2 0x0C.
        /// </summary>
        [global::ProtoBuf.ProtoMember(198, IsRequired = false, Name=@"avatarStrengthReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSAvatarStrengthReq avatarStrengthReq
        {
            get { return _avatarStrengthReq; }
            set { _avatarStrengthReq = value; }
        }
        private CSWingEngravingReq _wingEngravingReq = null;
        /// <summary>
        /// 286 &lt;&lt; 3 | 2 = 2290 = 17 * 128 + 114, key bytes 0xF2 0x11.
        /// </summary>
        [global::ProtoBuf.ProtoMember(286, IsRequired = false, Name=@"wingEngravingReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSWingEngravingReq wingEngravingReq
        {
            get { return _wingEngravingReq; }
            set { _wingEngravingReq = value; }
        }
        private CSWingUnEngravingReq _wingUnEngravingReq = null;
        /// <summary>
        /// 288 &lt;&lt; 3 | 2 = 2306 = 18 * 128 + 2, key bytes 0x82 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(288, IsRequired = false, Name=@"wingUnEngravingReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSWingUnEngravingReq wingUnEngravingReq
        {
            get { return _wingUnEngravingReq; }
            set { _wingUnEngravingReq = value; }
        }
        private CSWingSetCurrLevReq _wingSetCurrLevReq = null;
        /// <summary>
        /// 287 is declared after 288. Declaration order does not affect reading, but protobuf-net
        /// writes fields in ascending number order regardless of where they appear in the source.
        /// </summary>
        [global::ProtoBuf.ProtoMember(287, IsRequired = false, Name=@"wingSetCurrLevReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSWingSetCurrLevReq wingSetCurrLevReq
        {
            // 287 << 3 | 2 = 2298 = 17 * 128 + 122, key bytes 0xFA 0x11. It is the last number
            // before 288, where the second byte moves to 0x12.
            get { return _wingSetCurrLevReq; }
            set { _wingSetCurrLevReq = value; }
        }
        private CSdestinyComposeReq _destinyComposeReq = null;
        /// <summary>
        /// 289 &lt;&lt; 3 | 2 = 2314 = 18 * 128 + 10, key bytes 0x8A 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(289, IsRequired = false, Name=@"destinyComposeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSdestinyComposeReq destinyComposeReq
        {
            get { return _destinyComposeReq; }
            set { _destinyComposeReq = value; }
        }
        private CSdestinyComposesReq _destinyComposesReq = null;
        /// <summary>
        /// 300 &lt;&lt; 3 | 2 = 2402 = 18 * 128 + 98, key bytes 0xE2 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(300, IsRequired = false, Name=@"destinyComposesReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSdestinyComposesReq destinyComposesReq
        {
            get { return _destinyComposesReq; }
            set { _destinyComposesReq = value; }
        }
        private CSAvatarActiveReq _avatarActiveReq = null;
        /// <summary>
        /// 217 &lt;&lt; 3 | 2 = 1738 = 13 * 128 + 74, key bytes 0xCA 0x0D.
        /// </summary>
        [global::ProtoBuf.ProtoMember(217, IsRequired = false, Name=@"avatarActiveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSAvatarActiveReq avatarActiveReq
        {
            get { return _avatarActiveReq; }
            set { _avatarActiveReq = value; }
        }
        private CSAvatarWingHideReq _avatarWingHideReq = null;
        /// <summary>
        /// 232 &lt;&lt; 3 | 2 = 1858 = 14 * 128 + 66, key bytes 0xC2 0x0E.
        /// </summary>
        [global::ProtoBuf.ProtoMember(232, IsRequired = false, Name=@"avatarWingHideReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSAvatarWingHideReq avatarWingHideReq
        {
            get { return _avatarWingHideReq; }
            set { _avatarWingHideReq = value; }
        }
        private CSAvatarStarupReq _avatarStarupReq = null;
        /// <summary>
        /// 998 is far above the numbers around it, but any unused number works. It still has a
        /// two-byte key: 998 &lt;&lt; 3 | 2 = 7986.
        /// </summary>
        [global::ProtoBuf.ProtoMember(998, IsRequired = false, Name=@"avatarStarupReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSAvatarStarupReq avatarStarupReq
        {
            // 7986 = 62 * 128 + 50, so the key for 998 goes out as 0xB2 0x3E.
            get { return _avatarStarupReq; }
            set { _avatarStarupReq = value; }
        }
        private CSClientLuaReq _clientLuaReq = null;
        /// <summary>
        /// 63 &lt;&lt; 3 | 2 = 506 = 3 * 128 + 122, key bytes 0xFA 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"clientLuaReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSClientLuaReq clientLuaReq
        {
            get { return _clientLuaReq; }
            set { _clientLuaReq = value; }
        }
        private CSActivityViewEnter _viewEnterReq = null;
        /// <summary>
        /// 65 &lt;&lt; 3 | 2 = 522 = 4 * 128 + 10, key bytes 0x8A 0x04.
        /// </summary>
        [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name=@"viewEnterReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSActivityViewEnter viewEnterReq
        {
            get { return _viewEnterReq; }
            set { _viewEnterReq = value; }
        }
        private CSActivityViewReback _viewRebackReq = null;
        /// <summary>
        /// 315 &lt;&lt; 3 | 2 = 2522 = 19 * 128 + 90, key bytes 0xDA 0x13. This member sits far
        /// from its neighbours at 65 to 67, but that spacing has no effect on encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(315, IsRequired = false, Name=@"viewRebackReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSActivityViewReback viewRebackReq
        {
            get { return _viewRebackReq; }
            set { _viewRebackReq = value; }
        }
        private CSActivityViewLeave _viewLeaveReq = null;
        /// <summary>
        /// 66 and 67 give keys 530 and 538, sent as 0x92 0x04 and 0x9A 0x04.
        /// </summary>
        [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name=@"viewLeaveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSActivityViewLeave viewLeaveReq
        {
            get { return _viewLeaveReq; }
            set { _viewLeaveReq = value; }
        }
        private CSActivityViewMove _viewMoveReq = null;
        [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name=@"viewMoveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSActivityViewMove viewMoveReq
        {
            get { return _viewMoveReq; }
            set { _viewMoveReq = value; }
        }
        /// <summary>
        /// The friends requests from 68 to 71 form a consecutive run, and consecutive numbers give
        /// keys exactly 8 apart. The pair at 238 and 239 follows the same rule in a different
        /// range.
        /// </summary>
        private CSFriendsAdd _friendsAdd = null;
        /// <summary>
        /// 68 through 71 give keys 546, 554, 562 and 570, whose first bytes run 0xA2, 0xAA, 0xB2
        /// and 0xBA, each followed by 0x04.
        /// </summary>
        [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name=@"friendsAdd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFriendsAdd friendsAdd
        {
            get { return _friendsAdd; }
            set { _friendsAdd = value; }
        }
        private CSFriendsInviteRespond _friendsRespond = null;
        [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name=@"friendsRespond", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFriendsInviteRespond friendsRespond
        {
            get { return _friendsRespond; }
            set { _friendsRespond = value; }
        }
        private CSFriendsDel _friendsDel = null;
        [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"friendsDel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFriendsDel friendsDel
        {
            get { return _friendsDel; }
            set { _friendsDel = value; }
        }
        private CSFriendsSearch _friendsSearch = null;
        [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name=@"friendsSearch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFriendsSearch friendsSearch
        {
            get { return _friendsSearch; }
            set { _friendsSearch = value; }
        }
        private CSFriendsBlack _friendsBlack = null;
        /// <summary>
        /// 238 and 239 give keys 1906 and 1914, sent as 0xF2 0x0E and 0xFA 0x0E.
        /// </summary>
        [global::ProtoBuf.ProtoMember(238, IsRequired = false, Name=@"friendsBlack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFriendsBlack friendsBlack
        {
            get { return _friendsBlack; }
            set { _friendsBlack = value; }
        }
        private CSFriendsUnblack _friendsUnblack = null;
        [global::ProtoBuf.ProtoMember(239, IsRequired = false, Name=@"friendsUnblack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFriendsUnblack friendsUnblack
        {
            get { return _friendsUnblack; }
            set { _friendsUnblack = value; }
        }
        private CSFetterActiveReq _fetterActiveReq = null;
        /// <summary>
        /// 74 &lt;&lt; 3 | 2 = 594 = 4 * 128 + 82, key bytes 0xD2 0x04.
        /// </summary>
        [global::ProtoBuf.ProtoMember(74, IsRequired = false, Name=@"fetterActiveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFetterActiveReq fetterActiveReq
        {
            get { return _fetterActiveReq; }
            set { _fetterActiveReq = value; }
        }
        private CSClientStoreSetReq _clientstoreSetReq = null;
        /// <summary>
        /// 76 and 77 give keys 610 and 618, sent as 0xE2 0x04 and 0xEA 0x04.
        /// </summary>
        [global::ProtoBuf.ProtoMember(76, IsRequired = false, Name=@"clientstoreSetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSClientStoreSetReq clientstoreSetReq
        {
            get { return _clientstoreSetReq; }
            set { _clientstoreSetReq = value; }
        }
        private CSClientStoreGetReq _clientstoreGetReq = null;
        [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name=@"clientstoreGetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSClientStoreGetReq clientstoreGetReq
        {
            get { return _clientstoreGetReq; }
            set { _clientstoreGetReq = value; }
        }
        private CSClientPlayerStoreSetReq _clientPlayerStoreSetReq = null;
        /// <summary>
        /// 113 &lt;&lt; 3 | 2 = 906 = 7 * 128 + 10, key bytes 0x8A 0x07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(113, IsRequired = false, Name=@"clientPlayerStoreSetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSClientPlayerStoreSetReq clientPlayerStoreSetReq
        {
            get { return _clientPlayerStoreSetReq; }
            set { _clientPlayerStoreSetReq = value; }
        }
        /// <summary>
        /// protobuf-net accepts field numbers in any order on read, so a stream that lists these
        /// guild requests in a different order decodes to the same envelope.
        /// </summary>
        private CSGuildListReq _guildListReq = null;
        /// <summary>
        /// 82 through 86 give keys 658 to 690 in steps of 8, whose first bytes run 0x92, 0x9A,
        /// 0xA2, 0xAA and 0xB2, each followed by 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(82, IsRequired = false, Name=@"guildListReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildListReq guildListReq
        {
            get { return _guildListReq; }
            set { _guildListReq = value; }
        }
        private CSGuildCreateReq _guildCreateReq = null;
        [global::ProtoBuf.ProtoMember(83, IsRequired = false, Name=@"guildCreateReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildCreateReq guildCreateReq
        {
            get { return _guildCreateReq; }
            set { _guildCreateReq = value; }
        }
        private CSGuildApplyReq _guildApplyReq = null;
        [global::ProtoBuf.ProtoMember(84, IsRequired = false, Name=@"guildApplyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildApplyReq guildApplyReq
        {
            get { return _guildApplyReq; }
            set { _guildApplyReq = value; }
        }
        private CSGuildPreviewReq _guildPreviewReq = null;
        [global::ProtoBuf.ProtoMember(85, IsRequired = false, Name=@"guildPreviewReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildPreviewReq guildPreviewReq
        {
            get { return _guildPreviewReq; }
            set { _guildPreviewReq = value; }
        }
        private CSGuildSearchReq _guildSearchReq = null;
        [global::ProtoBuf.ProtoMember(86, IsRequired = false, Name=@"guildSearchReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildSearchReq guildSearchReq
        {
            get { return _guildSearchReq; }
            set { _guildSearchReq = value; }
        }
        private CSGuildAcceptReq _guildAcceptReq = null;
        /// <summary>
        /// 91 &lt;&lt; 3 | 2 = 730 = 5 * 128 + 90, key bytes 0xDA 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(91, IsRequired = false, Name=@"guildAcceptReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildAcceptReq guildAcceptReq
        {
            get { return _guildAcceptReq; }
            set { _guildAcceptReq = value; }
        }
        private CSGuildSetAddConditionReq _guildSetAddConditionReq = null;
        /// <summary>
        /// 93 &lt;&lt; 3 | 2 = 746 = 5 * 128 + 106, key bytes 0xEA 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(93, IsRequired = false, Name=@"guildSetAddConditionReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildSetAddConditionReq guildSetAddConditionReq
        {
            get { return _guildSetAddConditionReq; }
            set { _guildSetAddConditionReq = value; }
        }
        private CSGuildSetNoticeReq _guildSetNoticeReq = null;
        /// <summary>
        /// 96 through 99 give keys 770, 778, 786 and 794, whose first bytes run 0x82, 0x8A, 0x92
        /// and 0x9A, each followed by 0x06.
        /// </summary>
        [global::ProtoBuf.ProtoMember(96, IsRequired = false, Name=@"guildSetNoticeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildSetNoticeReq guildSetNoticeReq
        {
            get { return _guildSetNoticeReq; }
            set { _guildSetNoticeReq = value; }
        }
        private CSGuildKickMemberReq _guildKickMemberReq = null;
        [global::ProtoBuf.ProtoMember(97, IsRequired = false, Name=@"guildKickMemberReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildKickMemberReq guildKickMemberReq
        {
            get { return _guildKickMemberReq; }
            set { _guildKickMemberReq = value; }
        }
        private CSGuildTransferReq _guildTransferReq = null;
        [global::ProtoBuf.ProtoMember(98, IsRequired = false, Name=@"guildTransferReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildTransferReq guildTransferReq
        {
            get { return _guildTransferReq; }
            set { _guildTransferReq = value; }
        }
        private CSGuildPromoteReq _guildPromoteReq = null;
        [global::ProtoBuf.ProtoMember(99, IsRequired = false, Name=@"guildPromoteReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildPromoteReq guildPromoteReq
        {
            get { return _guildPromoteReq; }
            set { _guildPromoteReq = value; }
        }
        private CSGuildApplyInfoReq _guildApplyInfoReq = null;
        /// <summary>
        /// 119 &lt;&lt; 3 | 2 = 954 = 7 * 128 + 58, key bytes 0xBA 0x07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(119, IsRequired = false, Name=@"guildApplyInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildApplyInfoReq guildApplyInfoReq
        {
            get { return _guildApplyInfoReq; }
            set { _guildApplyInfoReq = value; }
        }
        private CSGuildRenameReq _guildRenameReq = null;
        /// <summary>
        /// 220 &lt;&lt; 3 | 2 = 1762 = 13 * 128 + 98, key bytes 0xE2 0x0D.
        /// </summary>
        [global::ProtoBuf.ProtoMember(220, IsRequired = false, Name=@"guildRenameReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildRenameReq guildRenameReq
        {
            get { return _guildRenameReq; }
            set { _guildRenameReq = value; }
        }
        /// <summary>
        /// A stream that carries number 108 with an empty body (key 0xE2 0x06, length 0x00) yields
        /// a non-null fishStartReq whose own fields are all at their defaults. That is distinct
        /// from the null seen when 108 is absent.
        /// </summary>
        private CSFishStartReq _fishStartReq = null;
        /// <summary>
        /// 108 &lt;&lt; 3 | 2 = 866 = 6 * 128 + 98, key bytes 0xE2 0x06.
        /// </summary>
        [global::ProtoBuf.ProtoMember(108, IsRequired = false, Name=@"fishStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFishStartReq fishStartReq
        {
            get { return _fishStartReq; }
            set { _fishStartReq = value; }
        }
        private CSFishSweepReq _fishSweepReq = null;
        /// <summary>
        /// 250 &lt;&lt; 3 | 2 = 2002 = 15 * 128 + 82, key bytes 0xD2 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(250, IsRequired = false, Name=@"fishSweepReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFishSweepReq fishSweepReq
        {
            get { return _fishSweepReq; }
            set { _fishSweepReq = value; }
        }
        private CSFishFinishReq _fishFinishReq = null;
        /// <summary>
        /// 105 and 106 give keys 842 and 850, sent as 0xCA 0x06 and 0xD2 0x06.
        /// </summary>
        [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name=@"fishFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFishFinishReq fishFinishReq
        {
            get { return _fishFinishReq; }
            set { _fishFinishReq = value; }
        }
        private CSFishBuyfishrodReq _fishBuyfishrodReq = null;
        [global::ProtoBuf.ProtoMember(106, IsRequired = false, Name=@"fishBuyfishrodReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFishBuyfishrodReq fishBuyfishrodReq
        {
            get { return _fishBuyfishrodReq; }
            set { _fishBuyfishrodReq = value; }
        }
        private CSFishBuybaitReq _fishBuybaitReq = null;
        /// <summary>
        /// 112 &lt;&lt; 3 | 2 = 898 = 7 * 128 + 2, key bytes 0x82 0x07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(112, IsRequired = false, Name=@"fishBuybaitReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSFishBuybaitReq fishBuybaitReq
        {
            get { return _fishBuybaitReq; }
            set { _fishBuybaitReq = value; }
        }
        private CSArtifactRefiningReq _artifactRefiningReq = null;
        /// <summary>
        /// 107 &lt;&lt; 3 | 2 = 858 = 6 * 128 + 90, key bytes 0xDA 0x06.
        /// </summary>
        [global::ProtoBuf.ProtoMember(107, IsRequired = false, Name=@"artifactRefiningReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSArtifactRefiningReq artifactRefiningReq
        {
            get { return _artifactRefiningReq; }
            set { _artifactRefiningReq = value; }
        }
        private CSWheelwarSetcardReq _wheelwarSetcardReq = null;
        /// <summary>
        /// 109 &lt;&lt; 3 | 2 = 874 = 6 * 128 + 106, key bytes 0xEA 0x06.
        /// </summary>
        [global::ProtoBuf.ProtoMember(109, IsRequired = false, Name=@"wheelwarSetcardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSWheelwarSetcardReq wheelwarSetcardReq
        {
            get { return _wheelwarSetcardReq; }
            set { _wheelwarSetcardReq = value; }
        }
        private CSWheelwarSaverecordReq _wheelwarSaverecordReq = null;
        /// <summary>
        /// 114 &lt;&lt; 3 | 2 = 914 = 7 * 128 + 18, key bytes 0x92 0x07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(114, IsRequired = false, Name=@"wheelwarSaverecordReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSWheelwarSaverecordReq wheelwarSaverecordReq
        {
            get { return _wheelwarSaverecordReq; }
            set { _wheelwarSaverecordReq = value; }
        }
        /// <summary>
        /// Nothing in this class limits how large a nested body may be. The length varint gains a
        /// byte each time the size reaches a power of 128, so a 2,000,000-byte body takes a
        /// three-byte length and one of 2,097,152 bytes would take four.
        /// </summary>
        private CSWorldBossDamageReq _worldbossdamageReq = null;
        /// <summary>
        /// 116 and 117 give keys 930 and 938, sent as 0xA2 0x07 and 0xAA 0x07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(116, IsRequired = false, Name=@"worldbossdamageReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSWorldBossDamageReq worldbossdamageReq
        {
            get { return _worldbossdamageReq; }
            set { _worldbossdamageReq = value; }
        }
        private CSWorldBossFuhuoReq _worldbossFuhuoReq = null;
        [global::ProtoBuf.ProtoMember(117, IsRequired = false, Name=@"worldbossFuhuoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSWorldBossFuhuoReq worldbossFuhuoReq
        {
            get { return _worldbossFuhuoReq; }
            set { _worldbossFuhuoReq = value; }
        }
        private CSWorldBossEnterOrLeaveRsp _worldbossenterOrLeaveRsp = null;
        /// <summary>
        /// The property name says "Rsp", but in this envelope it is sent like every other member,
        /// as an optional nested message under 129.
        /// </summary>
        [global::ProtoBuf.ProtoMember(129, IsRequired = false, Name=@"worldbossenterOrLeaveRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSWorldBossEnterOrLeaveRsp worldbossenterOrLeaveRsp
        {
            // 129 << 3 | 2 = 1034 = 8 * 128 + 10, key bytes 0x8A 0x08.
            get { return _worldbossenterOrLeaveRsp; }
            set { _worldbossenterOrLeaveRsp = value; }
        }
        private CSGuildDicegetrewardReq _guildDicegetrewardReq = null;
        /// <summary>
        /// 120 through 127 give keys 962 to 1018 in steps of 8, with first bytes from 0xC2 up to
        /// 0xFA, each followed by 0x07. Number 128 below rolls over to 0x82 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(120, IsRequired = false, Name=@"guildDicegetrewardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildDicegetrewardReq guildDicegetrewardReq
        {
            get { return _guildDicegetrewardReq; }
            set { _guildDicegetrewardReq = value; }
        }
        private CSGuildDicebuytimesReq _guildDicebuytimesReq = null;
        [global::ProtoBuf.ProtoMember(121, IsRequired = false, Name=@"guildDicebuytimesReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildDicebuytimesReq guildDicebuytimesReq
        {
            get { return _guildDicebuytimesReq; }
            set { _guildDicebuytimesReq = value; }
        }
        private CSGuildPworldOpencityReq _guildPworldOpencityReq = null;
        [global::ProtoBuf.ProtoMember(122, IsRequired = false, Name=@"guildPworldOpencityReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildPworldOpencityReq guildPworldOpencityReq
        {
            get { return _guildPworldOpencityReq; }
            set { _guildPworldOpencityReq = value; }
        }
        private CSGuildPworldStartReq _guildPworldStartReq = null;
        [global::ProtoBuf.ProtoMember(123, IsRequired = false, Name=@"guildPworldStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildPworldStartReq guildPworldStartReq
        {
            get { return _guildPworldStartReq; }
            set { _guildPworldStartReq = value; }
        }
        private CSGuildPworldFinishReq _guildPworldFinishReq = null;
        [global::ProtoBuf.ProtoMember(124, IsRequired = false, Name=@"guildPworldFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildPworldFinishReq guildPworldFinishReq
        {
            get { return _guildPworldFinishReq; }
            set { _guildPworldFinishReq = value; }
        }
        private CSGuildPworldBuytimesReq _guildPworldBuytimesReq = null;
        [global::ProtoBuf.ProtoMember(125, IsRequired = false, Name=@"guildPworldBuytimesReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildPworldBuytimesReq guildPworldBuytimesReq
        {
            get { return _guildPworldBuytimesReq; }
            set { _guildPworldBuytimesReq = value; }
        }
        private CSGuildPworldRankReq _guildPworldRankReq = null;
        [global::ProtoBuf.ProtoMember(126, IsRequired = false, Name=@"guildPworldRankReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildPworldRankReq guildPworldRankReq
        {
            get { return _guildPworldRankReq; }
            set { _guildPworldRankReq = value; }
        }
        private CSGuildZlpSqReq _guildZlpSqReq = null;
        [global::ProtoBuf.ProtoMember(127, IsRequired = false, Name=@"guildZlpSqReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildZlpSqReq guildZlpSqReq
        {
            get { return _guildZlpSqReq; }
            set { _guildZlpSqReq = value; }
        }
        private CSGuilZlpFenReq _guildZlpFenReq = null;
        /// <summary>
        /// 128 &lt;&lt; 3 | 2 = 1026 = 8 * 128 + 2, key bytes 0x82 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(128, IsRequired = false, Name=@"guildZlpFenReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuilZlpFenReq guildZlpFenReq
        {
            get { return _guildZlpFenReq; }
            set { _guildZlpFenReq = value; }
        }
        private CSGuildMineStartReq _guildMineStartReq = null;
        /// <summary>
        /// 135 &lt;&lt; 3 | 2 = 1082 = 8 * 128 + 58, key bytes 0xBA 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(135, IsRequired = false, Name=@"guildMineStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildMineStartReq guildMineStartReq
        {
            get { return _guildMineStartReq; }
            set { _guildMineStartReq = value; }
        }
        private CSGemCompunndReq _gemCompundReq = null;
        /// <summary>
        /// 137 &lt;&lt; 3 | 2 = 1098 = 8 * 128 + 74, key bytes 0xCA 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(137, IsRequired = false, Name=@"gemCompundReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGemCompunndReq gemCompundReq
        {
            get { return _gemCompundReq; }
            set { _gemCompundReq = value; }
        }
        private CSGemCompunndHoleReq _gemCompundHoleReq = null;
        /// <summary>
        /// 178 &lt;&lt; 3 | 2 = 1426 = 11 * 128 + 18, key bytes 0x92 0x0B.
        /// </summary>
        [global::ProtoBuf.ProtoMember(178, IsRequired = false, Name=@"gemCompundHoleReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGemCompunndHoleReq gemCompundHoleReq
        {
            get { return _gemCompundHoleReq; }
            set { _gemCompundHoleReq = value; }
        }
        private CSGemEquipReq _gemEquipReq = null;
        /// <summary>
        /// 138 and 139 give keys 1106 and 1114, sent as 0xD2 0x08 and 0xDA 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(138, IsRequired = false, Name=@"gemEquipReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGemEquipReq gemEquipReq
        {
            get { return _gemEquipReq; }
            set { _gemEquipReq = value; }
        }
        private CSGemUnequipReq _gemUnEquipReq = null;
        [global::ProtoBuf.ProtoMember(139, IsRequired = false, Name=@"gemUnEquipReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGemUnequipReq gemUnEquipReq
        {
            get { return _gemUnEquipReq; }
            set { _gemUnEquipReq = value; }
        }
        private CSGemOpenHoleReq _gemOpenHoleReq = null;
        /// <summary>
        /// 269 &lt;&lt; 3 | 2 = 2154 = 16 * 128 + 106, key bytes 0xEA 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(269, IsRequired = false, Name=@"gemOpenHoleReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGemOpenHoleReq gemOpenHoleReq
        {
            get { return _gemOpenHoleReq; }
            set { _gemOpenHoleReq = value; }
        }
        private CSGemOpenPageReq _gemOpenPageReq = null;
        /// <summary>
        /// 271 &lt;&lt; 3 | 2 = 2170 = 16 * 128 + 122, key bytes 0xFA 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(271, IsRequired = false, Name=@"gemOpenPageReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGemOpenPageReq gemOpenPageReq
        {
            get { return _gemOpenPageReq; }
            set { _gemOpenPageReq = value; }
        }
        /// <summary>
        /// An envelope with only snatchSearchReq set, carrying a 20-byte body, serializes to 0x82
        /// 0x09, the length byte 0x14 and the 20 body bytes, 23 bytes in all.
        /// </summary>
        private CSSnatchSearchReq _snatchSearchReq = null;
        /// <summary>
        /// 144 through 148 give keys 1154 to 1186 in steps of 8, with first bytes from 0x82 up to
        /// 0xA2, each followed by 0x09.
        /// </summary>
        [global::ProtoBuf.ProtoMember(144, IsRequired = false, Name=@"snatchSearchReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSSnatchSearchReq snatchSearchReq
        {
            get { return _snatchSearchReq; }
            set { _snatchSearchReq = value; }
        }
        private CSSnatchStartReq _snatchStartReq = null;
        [global::ProtoBuf.ProtoMember(145, IsRequired = false, Name=@"snatchStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSSnatchStartReq snatchStartReq
        {
            get { return _snatchStartReq; }
            set { _snatchStartReq = value; }
        }
        private CSSnatchFinishReq _snatchFinishReq = null;
        [global::ProtoBuf.ProtoMember(146, IsRequired = false, Name=@"snatchFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSSnatchFinishReq snatchFinishReq
        {
            get { return _snatchFinishReq; }
            set { _snatchFinishReq = value; }
        }
        private CSSnatchDelRecordReq _snatchDelRecordReq = null;
        [global::ProtoBuf.ProtoMember(147, IsRequired = false, Name=@"snatchDelRecordReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSSnatchDelRecordReq snatchDelRecordReq
        {
            get { return _snatchDelRecordReq; }
            set { _snatchDelRecordReq = value; }
        }
        private CSSnatchRevengeInfoReq _snatchRevengeInfoReq = null;
        [global::ProtoBuf.ProtoMember(148, IsRequired = false, Name=@"snatchRevengeInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSSnatchRevengeInfoReq snatchRevengeInfoReq
        {
            get { return _snatchRevengeInfoReq; }
            set { _snatchRevengeInfoReq = value; }
        }
        private CSSnatchBuyAoidReq _snatchBuyAoidReq = null;
        /// <summary>
        /// 151 &lt;&lt; 3 | 2 = 1210 = 9 * 128 + 58, key bytes 0xBA 0x09.
        /// </summary>
        [global::ProtoBuf.ProtoMember(151, IsRequired = false, Name=@"snatchBuyAoidReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSSnatchBuyAoidReq snatchBuyAoidReq
        {
            get { return _snatchBuyAoidReq; }
            set { _snatchBuyAoidReq = value; }
        }
        private CSSnatchSweepReq _snatchSweepReq = null;
        /// <summary>
        /// 202 &lt;&lt; 3 | 2 = 1618 = 12 * 128 + 82, key bytes 0xD2 0x0C.
        /// </summary>
        [global::ProtoBuf.ProtoMember(202, IsRequired = false, Name=@"snatchSweepReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSSnatchSweepReq snatchSweepReq
        {
            get { return _snatchSweepReq; }
            set { _snatchSweepReq = value; }
        }
        private CSGuideRewardReq _guideRewardReq = null;
        /// <summary>
        /// 150 &lt;&lt; 3 | 2 = 1202 = 9 * 128 + 50, key bytes 0xB2 0x09.
        /// </summary>
        [global::ProtoBuf.ProtoMember(150, IsRequired = false, Name=@"guideRewardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuideRewardReq guideRewardReq
        {
            get { return _guideRewardReq; }
            set { _guideRewardReq = value; }
        }
        private CSSendflowersSendReq _sendflowersSendReq = null;
        /// <summary>
        /// 153 and 154 give keys 1226 and 1234, sent as 0xCA 0x09 and 0xD2 0x09.
        /// </summary>
        [global::ProtoBuf.ProtoMember(153, IsRequired = false, Name=@"sendflowersSendReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSSendflowersSendReq sendflowersSendReq
        {
            get { return _sendflowersSendReq; }
            set { _sendflowersSendReq = value; }
        }
        private CSSendflowersOppreceiveReq _sendflowersOppreceiveReq = null;
        [global::ProtoBuf.ProtoMember(154, IsRequired = false, Name=@"sendflowersOppreceiveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSSendflowersOppreceiveReq sendflowersOppreceiveReq
        {
            get { return _sendflowersOppreceiveReq; }
            set { _sendflowersOppreceiveReq = value; }
        }
        private CSPhalanxSetCardReq _phalanxSetCardReq = null;
        /// <summary>
        /// 155, 156 and 157 give keys 1242, 1250 and 1258, sent as 0xDA, 0xE2 and 0xEA, each
        /// followed by 0x09.
        /// </summary>
        [global::ProtoBuf.ProtoMember(155, IsRequired = false, Name=@"phalanxSetCardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPhalanxSetCardReq phalanxSetCardReq
        {
            get { return _phalanxSetCardReq; }
            set { _phalanxSetCardReq = value; }
        }
        private CSPhalanxLevelUpReq _phalanxLevelUpReq = null;
        [global::ProtoBuf.ProtoMember(156, IsRequired = false, Name=@"phalanxLevelUpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPhalanxLevelUpReq phalanxLevelUpReq
        {
            get { return _phalanxLevelUpReq; }
            set { _phalanxLevelUpReq = value; }
        }
        private CSPhalanxSpaceUpReq _phalanxSpaceUpReq = null;
        [global::ProtoBuf.ProtoMember(157, IsRequired = false, Name=@"phalanxSpaceUpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPhalanxSpaceUpReq phalanxSpaceUpReq
        {
            get { return _phalanxSpaceUpReq; }
            set { _phalanxSpaceUpReq = value; }
        }
        /// <summary>
        /// The room requests from 160 to 170 skip 163 and 167. Those numbers are free for new
        /// members, and until one is claimed any data sent under them goes to the extension store.
        /// </summary>
        private CSTWorldRoomList _tworldRoomListReq = null;
        /// <summary>
        /// 160, 161 and 162 give keys 1282, 1290 and 1298, sent as 0x82, 0x8A and 0x92, each
        /// followed by 0x0A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(160, IsRequired = false, Name=@"tworldRoomListReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldRoomList tworldRoomListReq
        {
            get { return _tworldRoomListReq; }
            set { _tworldRoomListReq = value; }
        }
        private CSTWorldRoomCreate _tworldRoomCreateReq = null;
        [global::ProtoBuf.ProtoMember(161, IsRequired = false, Name=@"tworldRoomCreateReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldRoomCreate tworldRoomCreateReq
        {
            get { return _tworldRoomCreateReq; }
            set { _tworldRoomCreateReq = value; }
        }
        private CSTWorldRoomJoin _tworldRoomJoinReq = null;
        [global::ProtoBuf.ProtoMember(162, IsRequired = false, Name=@"tworldRoomJoinReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldRoomJoin tworldRoomJoinReq
        {
            get { return _tworldRoomJoinReq; }
            set { _tworldRoomJoinReq = value; }
        }
        private CSTWorldRoomKick _tworldRoomKickReq = null;
        /// <summary>
        /// 164, 165 and 166 give keys 1314, 1322 and 1330, sent as 0xA2, 0xAA and 0xB2, each
        /// followed by 0x0A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(164, IsRequired = false, Name=@"tworldRoomKickReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldRoomKick tworldRoomKickReq
        {
            get { return _tworldRoomKickReq; }
            set { _tworldRoomKickReq = value; }
        }
        private CSTWorldRoomInvite _tworldRoomInviteReq = null;
        [global::ProtoBuf.ProtoMember(165, IsRequired = false, Name=@"tworldRoomInviteReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldRoomInvite tworldRoomInviteReq
        {
            get { return _tworldRoomInviteReq; }
            set { _tworldRoomInviteReq = value; }
        }
        private CSTWorldRoomReply _tworldRoomReplyReq = null;
        [global::ProtoBuf.ProtoMember(166, IsRequired = false, Name=@"tworldRoomReplyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldRoomReply tworldRoomReplyReq
        {
            get { return _tworldRoomReplyReq; }
            set { _tworldRoomReplyReq = value; }
        }
        private CSTWorldRoomReady _tworldRoomReadyReq = null;
        /// <summary>
        /// 168, 169 and 170 give keys 1346, 1354 and 1362, sent as 0xC2, 0xCA and 0xD2, each
        /// followed by 0x0A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(168, IsRequired = false, Name=@"tworldRoomReadyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldRoomReady tworldRoomReadyReq
        {
            get { return _tworldRoomReadyReq; }
            set { _tworldRoomReadyReq = value; }
        }
        private CSTWorldRoomChat _tworldRoomChatReq = null;
        [global::ProtoBuf.ProtoMember(169, IsRequired = false, Name=@"tworldRoomChatReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldRoomChat tworldRoomChatReq
        {
            get { return _tworldRoomChatReq; }
            set { _tworldRoomChatReq = value; }
        }
        private CSTWorldAddReward _tworldAddRewardReq = null;
        [global::ProtoBuf.ProtoMember(170, IsRequired = false, Name=@"tworldAddRewardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldAddReward tworldAddRewardReq
        {
            get { return _tworldAddRewardReq; }
            set { _tworldAddRewardReq = value; }
        }
        private CSTWorldSync _tworldSyncReq = null;
        /// <summary>
        /// 173, 174 and 175 give keys 1386, 1394 and 1402, sent as 0xEA, 0xF2 and 0xFA, each
        /// followed by 0x0A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(173, IsRequired = false, Name=@"tworldSyncReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldSync tworldSyncReq
        {
            get { return _tworldSyncReq; }
            set { _tworldSyncReq = value; }
        }
        private CSTWorldRelive _tworldReliveReq = null;
        [global::ProtoBuf.ProtoMember(174, IsRequired = false, Name=@"tworldReliveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldRelive tworldReliveReq
        {
            get { return _tworldReliveReq; }
            set { _tworldReliveReq = value; }
        }
        private CSTWorldQuit _tworldQuitReq = null;
        [global::ProtoBuf.ProtoMember(175, IsRequired = false, Name=@"tworldQuitReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTWorldQuit tworldQuitReq
        {
            get { return _tworldQuitReq; }
            set { _tworldQuitReq = value; }
        }
        /// <summary>
        /// The range 183 to 191 skips 189, which stays free. Claiming it is safe only while no peer
        /// already sends different content under 189.
        /// </summary>
        private CSGWarSiegeLeave _gwarSiegeLeaveReq = null;
        /// <summary>
        /// 183 through 188 give keys 1466 to 1506 in steps of 8, with first bytes from 0xBA up to
        /// 0xE2, each followed by 0x0B.
        /// </summary>
        [global::ProtoBuf.ProtoMember(183, IsRequired = false, Name=@"gwarSiegeLeaveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarSiegeLeave gwarSiegeLeaveReq
        {
            get { return _gwarSiegeLeaveReq; }
            set { _gwarSiegeLeaveReq = value; }
        }
        private CSGWarSiegeInspire _gwarSiegeInspireReq = null;
        [global::ProtoBuf.ProtoMember(184, IsRequired = false, Name=@"gwarSiegeInspireReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarSiegeInspire gwarSiegeInspireReq
        {
            get { return _gwarSiegeInspireReq; }
            set { _gwarSiegeInspireReq = value; }
        }
        private CSGWarSiegeStart _gwarSiegeStartReq = null;
        [global::ProtoBuf.ProtoMember(185, IsRequired = false, Name=@"gwarSiegeStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarSiegeStart gwarSiegeStartReq
        {
            get { return _gwarSiegeStartReq; }
            set { _gwarSiegeStartReq = value; }
        }
        private CSGWarSiegeSync _gwarSiegeSyncReq = null;
        [global::ProtoBuf.ProtoMember(186, IsRequired = false, Name=@"gwarSiegeSyncReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarSiegeSync gwarSiegeSyncReq
        {
            get { return _gwarSiegeSyncReq; }
            set { _gwarSiegeSyncReq = value; }
        }
        private CSGWarSiegeDead _gwarSiegeDeadReq = null;
        [global::ProtoBuf.ProtoMember(187, IsRequired = false, Name=@"gwarSiegeDeadReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarSiegeDead gwarSiegeDeadReq
        {
            get { return _gwarSiegeDeadReq; }
            set { _gwarSiegeDeadReq = value; }
        }
        private CSGWarSiegeRelive _gwarSiegeReliveReq = null;
        [global::ProtoBuf.ProtoMember(188, IsRequired = false, Name=@"gwarSiegeReliveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarSiegeRelive gwarSiegeReliveReq
        {
            get { return _gwarSiegeReliveReq; }
            set { _gwarSiegeReliveReq = value; }
        }
        private CSGWarSiegeRank _gwarSiegeRankReq = null;
        /// <summary>
        /// 190 and 191 give keys 1522 and 1530, sent as 0xF2 0x0B and 0xFA 0x0B.
        /// </summary>
        [global::ProtoBuf.ProtoMember(190, IsRequired = false, Name=@"gwarSiegeRankReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarSiegeRank gwarSiegeRankReq
        {
            get { return _gwarSiegeRankReq; }
            set { _gwarSiegeRankReq = value; }
        }
        private CSGWarSiegeGRank _gwarSiegeGRankReq = null;
        [global::ProtoBuf.ProtoMember(191, IsRequired = false, Name=@"gwarSiegeGRankReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarSiegeGRank gwarSiegeGRankReq
        {
            get { return _gwarSiegeGRankReq; }
            set { _gwarSiegeGRankReq = value; }
        }
        /// <summary>
        /// The duel requests from 207 to 223 leave gaps, but 217 belongs to avatarActiveReq and 219
        /// to equipSetQualityReq. A gap inside one group does not mean the number is free, so
        /// candidates must be checked against the whole class.
        /// </summary>
        private CSGWarDuelFinalist _gwarDuelFinalistReq = null;
        /// <summary>
        /// 207 &lt;&lt; 3 | 2 = 1658 = 12 * 128 + 122, key bytes 0xFA 0x0C. Number 208 below rolls
        /// over to 0x82 0x0D.
        /// </summary>
        [global::ProtoBuf.ProtoMember(207, IsRequired = false, Name=@"gwarDuelFinalistReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarDuelFinalist gwarDuelFinalistReq
        {
            get { return _gwarDuelFinalistReq; }
            set { _gwarDuelFinalistReq = value; }
        }
        private CSGWarDuelCanEnter _gwarDuelCanEnterReq = null;
        /// <summary>
        /// 208 through 212 give keys 1666 to 1698 in steps of 8, with first bytes from 0x82 up to
        /// 0xA2, each followed by 0x0D.
        /// </summary>
        [global::ProtoBuf.ProtoMember(208, IsRequired = false, Name=@"gwarDuelCanEnterReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarDuelCanEnter gwarDuelCanEnterReq
        {
            get { return _gwarDuelCanEnterReq; }
            set { _gwarDuelCanEnterReq = value; }
        }
        private CSGWarDuelEnter _gwarDuelEnterReq = null;
        [global::ProtoBuf.ProtoMember(209, IsRequired = false, Name=@"gwarDuelEnterReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarDuelEnter gwarDuelEnterReq
        {
            get { return _gwarDuelEnterReq; }
            set { _gwarDuelEnterReq = value; }
        }
        private CSGWarDuelLeave _gwarDuelLeaveReq = null;
        [global::ProtoBuf.ProtoMember(210, IsRequired = false, Name=@"gwarDuelLeaveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarDuelLeave gwarDuelLeaveReq
        {
            get { return _gwarDuelLeaveReq; }
            set { _gwarDuelLeaveReq = value; }
        }
        private CSGWarDuelGetOpponents _gwarDuelGetOpponentsReq = null;
        [global::ProtoBuf.ProtoMember(211, IsRequired = false, Name=@"gwarDuelGetOpponentsReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarDuelGetOpponents gwarDuelGetOpponentsReq
        {
            get { return _gwarDuelGetOpponentsReq; }
            set { _gwarDuelGetOpponentsReq = value; }
        }
        private CSGWarDuelFightOver _gwarDuelFightOverReq = null;
        [global::ProtoBuf.ProtoMember(212, IsRequired = false, Name=@"gwarDuelFightOverReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarDuelFightOver gwarDuelFightOverReq
        {
            get { return _gwarDuelFightOverReq; }
            set { _gwarDuelFightOverReq = value; }
        }
        private CSGWarDuelRoundRst _gwarDuelRoundRstReq = null;
        /// <summary>
        /// 214, 215 and 216 give keys 1714, 1722 and 1730, sent as 0xB2, 0xBA and 0xC2, each
        /// followed by 0x0D.
        /// </summary>
        [global::ProtoBuf.ProtoMember(214, IsRequired = false, Name=@"gwarDuelRoundRstReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarDuelRoundRst gwarDuelRoundRstReq
        {
            get { return _gwarDuelRoundRstReq; }
            set { _gwarDuelRoundRstReq = value; }
        }
        private CSGWarDuelStatus _gwarDuelStatusReq = null;
        [global::ProtoBuf.ProtoMember(215, IsRequired = false, Name=@"gwarDuelStatusReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarDuelStatus gwarDuelStatusReq
        {
            get { return _gwarDuelStatusReq; }
            set { _gwarDuelStatusReq = value; }
        }
        private CSGWarDuelResult _gwarDuelResultReq = null;
        [global::ProtoBuf.ProtoMember(216, IsRequired = false, Name=@"gwarDuelResultReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarDuelResult gwarDuelResultReq
        {
            get { return _gwarDuelResultReq; }
            set { _gwarDuelResultReq = value; }
        }
        private CSGWarDuelPairs _gwarDuelPairsReq = null;
        /// <summary>
        /// 218 &lt;&lt; 3 | 2 = 1746 = 13 * 128 + 82, key bytes 0xD2 0x0D.
        /// </summary>
        [global::ProtoBuf.ProtoMember(218, IsRequired = false, Name=@"gwarDuelPairsReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarDuelPairs gwarDuelPairsReq
        {
            get { return _gwarDuelPairsReq; }
            set { _gwarDuelPairsReq = value; }
        }
        private CSGWarDuelUI _gwarDuelUIReq = null;
        /// <summary>
        /// 223 &lt;&lt; 3 | 2 = 1786 = 13 * 128 + 122, key bytes 0xFA 0x0D.
        /// </summary>
        [global::ProtoBuf.ProtoMember(223, IsRequired = false, Name=@"gwarDuelUIReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGWarDuelUI gwarDuelUIReq
        {
            get { return _gwarDuelUIReq; }
            set { _gwarDuelUIReq = value; }
        }
        private CSPvpGWarGuessAsk _pvpgwarGuessAskReq = null;
        /// <summary>
        /// 291 &lt;&lt; 3 | 2 = 2330 = 18 * 128 + 26, key bytes 0x9A 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(291, IsRequired = false, Name=@"pvpgwarGuessAskReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPvpGWarGuessAsk pvpgwarGuessAskReq
        {
            get { return _pvpgwarGuessAskReq; }
            set { _pvpgwarGuessAskReq = value; }
        }
        private PvpGuildWar _pvpGuildWarReq = null;
        /// <summary>
        /// The property type here lacks the CS prefix, but it is declared and encoded the same way
        /// as the others.
        /// </summary>
        [global::ProtoBuf.ProtoMember(292, IsRequired = false, Name=@"pvpGuildWarReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PvpGuildWar pvpGuildWarReq
        {
            // 292 << 3 | 2 = 2338 = 18 * 128 + 34, key bytes 0xA2 0x12.
            get { return _pvpGuildWarReq; }
            set { _pvpGuildWarReq = value; }
        }
        /// <summary>
        /// The equip group spans 192 to 200, with 198 taken by avatarStrengthReq, and then jumps to
        /// 219, 224 and 290 to 299. Its numbers are interleaved with other features, so the group
        /// offers no contiguous free block.
        /// </summary>
        private CSEquipStrengthReq _equipStrengthReq = null;
        /// <summary>
        /// 192 through 197 give keys 1538 to 1578 in steps of 8, with first bytes from 0x82 up to
        /// 0xAA, each followed by 0x0C.
        /// </summary>
        [global::ProtoBuf.ProtoMember(192, IsRequired = false, Name=@"equipStrengthReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipStrengthReq equipStrengthReq
        {
            get { return _equipStrengthReq; }
            set { _equipStrengthReq = value; }
        }
        private CSEquipEquipsReq _equipEquipsReq = null;
        [global::ProtoBuf.ProtoMember(193, IsRequired = false, Name=@"equipEquipsReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipEquipsReq equipEquipsReq
        {
            get { return _equipEquipsReq; }
            set { _equipEquipsReq = value; }
        }
        private CSEquipAwakeReq _equipAwakeReq = null;
        [global::ProtoBuf.ProtoMember(194, IsRequired = false, Name=@"equipAwakeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipAwakeReq equipAwakeReq
        {
            get { return _equipAwakeReq; }
            set { _equipAwakeReq = value; }
        }
        private CSEquipComposeReq _equipComposeReq = null;
        [global::ProtoBuf.ProtoMember(195, IsRequired = false, Name=@"equipComposeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipComposeReq equipComposeReq
        {
            get { return _equipComposeReq; }
            set { _equipComposeReq = value; }
        }
        private CSEquipWeaponActiveReq _equipWeaponActiveReq = null;
        [global::ProtoBuf.ProtoMember(196, IsRequired = false, Name=@"equipWeaponActiveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipWeaponActiveReq equipWeaponActiveReq
        {
            get { return _equipWeaponActiveReq; }
            set { _equipWeaponActiveReq = value; }
        }
        private CSEquipSellReq _equipSellReq = null;
        [global::ProtoBuf.ProtoMember(197, IsRequired = false, Name=@"equipSellReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipSellReq equipSellReq
        {
            get { return _equipSellReq; }
            set { _equipSellReq = value; }
        }
        private CSEquipDownReq _equipDownReq = null;
        /// <summary>
        /// 199 and 200 give keys 1594 and 1602, sent as 0xBA 0x0C and 0xC2 0x0C.
        /// </summary>
        [global::ProtoBuf.ProtoMember(199, IsRequired = false, Name=@"equipDownReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipDownReq equipDownReq
        {
            get { return _equipDownReq; }
            set { _equipDownReq = value; }
        }
        private CSEquipWeaponSwapReq _equipWeaponSwapReq = null;
        [global::ProtoBuf.ProtoMember(200, IsRequired = false, Name=@"equipWeaponSwapReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipWeaponSwapReq equipWeaponSwapReq
        {
            get { return _equipWeaponSwapReq; }
            set { _equipWeaponSwapReq = value; }
        }
        private CSEquipSetQualityReq _equipSetQualityReq = null;
        /// <summary>
        /// 219 &lt;&lt; 3 | 2 = 1754 = 13 * 128 + 90, key bytes 0xDA 0x0D.
        /// </summary>
        [global::ProtoBuf.ProtoMember(219, IsRequired = false, Name=@"equipSetQualityReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipSetQualityReq equipSetQualityReq
        {
            get { return _equipSetQualityReq; }
            set { _equipSetQualityReq = value; }
        }
        private CSEquipResolveReq _equipResolveReq = null;
        /// <summary>
        /// 224 &lt;&lt; 3 | 2 = 1794 = 14 * 128 + 2, key bytes 0x82 0x0E.
        /// </summary>
        [global::ProtoBuf.ProtoMember(224, IsRequired = false, Name=@"equipResolveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipResolveReq equipResolveReq
        {
            get { return _equipResolveReq; }
            set { _equipResolveReq = value; }
        }
        private CSEquipRefineReq _equipRefineReq = null;
        /// <summary>
        /// 290 &lt;&lt; 3 | 2 = 2322 = 18 * 128 + 18, key bytes 0x92 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(290, IsRequired = false, Name=@"equipRefineReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipRefineReq equipRefineReq
        {
            get { return _equipRefineReq; }
            set { _equipRefineReq = value; }
        }
        private CSEquipWashReq _equipWashReq = null;
        /// <summary>
        /// 296 through 299 give keys 2370 to 2394 in steps of 8, sent as 0xC2, 0xCA, 0xD2 and 0xDA,
        /// each followed by 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(296, IsRequired = false, Name=@"equipWashReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipWashReq equipWashReq
        {
            get { return _equipWashReq; }
            set { _equipWashReq = value; }
        }
        private CSEquipAutoWashReq _equipAutoWashReq = null;
        [global::ProtoBuf.ProtoMember(297, IsRequired = false, Name=@"equipAutoWashReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipAutoWashReq equipAutoWashReq
        {
            get { return _equipAutoWashReq; }
            set { _equipAutoWashReq = value; }
        }
        private CSEquipSaveWashReq _equipSaveWashReq = null;
        [global::ProtoBuf.ProtoMember(298, IsRequired = false, Name=@"equipSaveWashReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipSaveWashReq equipSaveWashReq
        {
            get { return _equipSaveWashReq; }
            set { _equipSaveWashReq = value; }
        }
        private CSEquipAdvanceReq _equipAdvanceReq = null;
        [global::ProtoBuf.ProtoMember(299, IsRequired = false, Name=@"equipAdvanceReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipAdvanceReq equipAdvanceReq
        {
            get { return _equipAdvanceReq; }
            set { _equipAdvanceReq = value; }
        }
        private CSPVPChanllengeReq _PVPChanllengeReq = null;
        /// <summary>
        /// Numbers from 10001 upward need three-byte keys: 10001 &lt;&lt; 3 | 2 = 80010, which
        /// falls between 16384 and 2097151. This adds one byte per message compared with numbers
        /// below 2048.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10001, IsRequired = false, Name=@"PVPChanllengeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPVPChanllengeReq PVPChanllengeReq
        {
            // 80010 = 4 * 16384 + 113 * 128 + 10, so the key for 10001 goes out as 0x8A 0xF1 0x04.
            get { return _PVPChanllengeReq; }
            set { _PVPChanllengeReq = value; }
        }
        private CSPVPChanllengeReply _PVPChanllengeReply = null;
        /// <summary>
        /// 10002 is skipped. Because matching is by number, the gap does no harm, and any message
        /// carrying 10002 goes to the extension store.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10003, IsRequired = false, Name=@"PVPChanllengeReply", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPVPChanllengeReply PVPChanllengeReply
        {
            // 10003 << 3 | 2 = 80026 = 4 * 16384 + 113 * 128 + 26, key bytes 0x9A 0xF1 0x04.
            get { return _PVPChanllengeReply; }
            set { _PVPChanllengeReply = value; }
        }
        private CSChanllengeMove _chanllengeMove = null;
        /// <summary>
        /// This group of members uses the 11001–11008 block, kept apart from the 10001 group. Any
        /// new member of the group needs a number that is not already taken.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11001, IsRequired = false, Name=@"chanllengeMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChanllengeMove chanllengeMove
        {
            // 11001 << 3 | 2 = 88010 = 5 * 16384 + 47 * 128 + 74, key bytes 0xCA 0xAF 0x05.
            get { return _chanllengeMove; }
            set { _chanllengeMove = value; }
        }
        private CSChanllengeInput _chanllengeInput = null;
        /// <summary>
        /// 11002 through 11007 keep the middle byte 0xAF and the last byte 0x05, with first bytes
        /// from 0xD2 up to 0xFA in steps of 8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11002, IsRequired = false, Name=@"chanllengeInput", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChanllengeInput chanllengeInput
        {
            get { return _chanllengeInput; }
            set { _chanllengeInput = value; }
        }
        private CSChanllengeBuff _chanllengeBuff = null;
        [global::ProtoBuf.ProtoMember(11003, IsRequired = false, Name=@"chanllengeBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChanllengeBuff chanllengeBuff
        {
            get { return _chanllengeBuff; }
            set { _chanllengeBuff = value; }
        }
        private CSChanllengeWarInfo _chanllengeWarInfo = null;
        [global::ProtoBuf.ProtoMember(11004, IsRequired = false, Name=@"chanllengeWarInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChanllengeWarInfo chanllengeWarInfo
        {
            get { return _chanllengeWarInfo; }
            set { _chanllengeWarInfo = value; }
        }
        private CSChanllengeReady _chanllengeReady = null;
        [global::ProtoBuf.ProtoMember(11005, IsRequired = false, Name=@"chanllengeReady", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChanllengeReady chanllengeReady
        {
            get { return _chanllengeReady; }
            set { _chanllengeReady = value; }
        }
        private CSChanllengeBuffChangedAttr _chanllengeBuffChangedAttr = null;
        [global::ProtoBuf.ProtoMember(11006, IsRequired = false, Name=@"chanllengeBuffChangedAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChanllengeBuffChangedAttr chanllengeBuffChangedAttr
        {
            get { return _chanllengeBuffChangedAttr; }
            set { _chanllengeBuffChangedAttr = value; }
        }
        private CSChanllengeNormalAttackDamage _chanllengeNormalAttackDamage = null;
        [global::ProtoBuf.ProtoMember(11007, IsRequired = false, Name=@"chanllengeNormalAttackDamage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChanllengeNormalAttackDamage chanllengeNormalAttackDamage
        {
            get { return _chanllengeNormalAttackDamage; }
            set { _chanllengeNormalAttackDamage = value; }
        }
        private CSChanllengeCounter _chanllengeCounter = null;
        /// <summary>
        /// 11008 &lt;&lt; 3 | 2 = 88066 = 5 * 16384 + 48 * 128 + 2, so the middle byte rolls over
        /// and the key is 0x82 0xB0 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11008, IsRequired = false, Name=@"chanllengeCounter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSChanllengeCounter chanllengeCounter
        {
            get { return _chanllengeCounter; }
            set { _chanllengeCounter = value; }
        }
        private CSLadder1BuymultipleReq _ladder1BuymultipleReq = null;
        /// <summary>
        /// 12001 also has a three-byte key: 12001 &lt;&lt; 3 | 2 = 96010.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12001, IsRequired = false, Name=@"ladder1BuymultipleReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSLadder1BuymultipleReq ladder1BuymultipleReq
        {
            // 96010 = 5 * 16384 + 110 * 128 + 10, so the key bytes for 12001 are 0x8A 0xEE 0x05.
            get { return _ladder1BuymultipleReq; }
            set { _ladder1BuymultipleReq = value; }
        }
        private CSGuildEscortCarriageInfoReq _guildEscortCarriageInfoReq = null;
        /// <summary>
        /// 203 &lt;&lt; 3 | 2 = 1626 = 12 * 128 + 90, key bytes 0xDA 0x0C.
        /// </summary>
        [global::ProtoBuf.ProtoMember(203, IsRequired = false, Name=@"guildEscortCarriageInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildEscortCarriageInfoReq guildEscortCarriageInfoReq
        {
            get { return _guildEscortCarriageInfoReq; }
            set { _guildEscortCarriageInfoReq = value; }
        }
        private CSGuildEscortGrabStartReq _guildEscortGrabStartReq = null;
        /// <summary>
        /// 204, 205 and 206 give keys 1634, 1642 and 1650, sent as 0xE2, 0xEA and 0xF2, each
        /// followed by 0x0C.
        /// </summary>
        [global::ProtoBuf.ProtoMember(204, IsRequired = false, Name=@"guildEscortGrabStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildEscortGrabStartReq guildEscortGrabStartReq
        {
            get { return _guildEscortGrabStartReq; }
            set { _guildEscortGrabStartReq = value; }
        }
        private CSGuildEscortGrabFinishReq _guildEscortGrabFinishReq = null;
        [global::ProtoBuf.ProtoMember(205, IsRequired = false, Name=@"guildEscortGrabFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildEscortGrabFinishReq guildEscortGrabFinishReq
        {
            get { return _guildEscortGrabFinishReq; }
            set { _guildEscortGrabFinishReq = value; }
        }
        private CSGuildEscortStartReq _guildEscortStartReq = null;
        [global::ProtoBuf.ProtoMember(206, IsRequired = false, Name=@"guildEscortStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildEscortStartReq guildEscortStartReq
        {
            get { return _guildEscortStartReq; }
            set { _guildEscortStartReq = value; }
        }
        private CSGuildEscortIsgrabbedReq _guildEscortIsgrabbedReq = null;
        /// <summary>
        /// 240 &lt;&lt; 3 | 2 = 1922 = 15 * 128 + 2, key bytes 0x82 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(240, IsRequired = false, Name=@"guildEscortIsgrabbedReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildEscortIsgrabbedReq guildEscortIsgrabbedReq
        {
            get { return _guildEscortIsgrabbedReq; }
            set { _guildEscortIsgrabbedReq = value; }
        }
        /// <summary>
        /// Tower start and finish at 221 and 222 sit among the duel numbers, while sweep and reset
        /// are at 251 and 270. Grouping by feature is not reflected in the numbering, so the
        /// numbers alone do not show which members belong together.
        /// </summary>
        private CSTowerStartReq _towerStartReq = null;
        /// <summary>
        /// 221 and 222 give keys 1770 and 1778, sent as 0xEA 0x0D and 0xF2 0x0D.
        /// </summary>
        [global::ProtoBuf.ProtoMember(221, IsRequired = false, Name=@"towerStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTowerStartReq towerStartReq
        {
            get { return _towerStartReq; }
            set { _towerStartReq = value; }
        }
        private CSTowerFinishReq _towerFinishReq = null;
        [global::ProtoBuf.ProtoMember(222, IsRequired = false, Name=@"towerFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTowerFinishReq towerFinishReq
        {
            get { return _towerFinishReq; }
            set { _towerFinishReq = value; }
        }
        private CSTowerSweepReq _towerSweepReq = null;
        /// <summary>
        /// 251 &lt;&lt; 3 | 2 = 2010 = 15 * 128 + 90, key bytes 0xDA 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(251, IsRequired = false, Name=@"towerSweepReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTowerSweepReq towerSweepReq
        {
            get { return _towerSweepReq; }
            set { _towerSweepReq = value; }
        }
        private CSTowerResetlayerReq _towerResetlayerReq = null;
        /// <summary>
        /// 270 &lt;&lt; 3 | 2 = 2162 = 16 * 128 + 114, key bytes 0xF2 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(270, IsRequired = false, Name=@"towerResetlayerReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTowerResetlayerReq towerResetlayerReq
        {
            get { return _towerResetlayerReq; }
            set { _towerResetlayerReq = value; }
        }
        private CSRoleAtkCheckReq _roleAtkcheckReq = null;
        /// <summary>
        /// 230 &lt;&lt; 3 | 2 = 1842 = 14 * 128 + 50, key bytes 0xB2 0x0E.
        /// </summary>
        [global::ProtoBuf.ProtoMember(230, IsRequired = false, Name=@"roleAtkcheckReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSRoleAtkCheckReq roleAtkcheckReq
        {
            get { return _roleAtkcheckReq; }
            set { _roleAtkcheckReq = value; }
        }
        private CSpackOpenReq _packOpenReq = null;
        /// <summary>
        /// 234 &lt;&lt; 3 | 2 = 1874 = 14 * 128 + 82, key bytes 0xD2 0x0E.
        /// </summary>
        [global::ProtoBuf.ProtoMember(234, IsRequired = false, Name=@"packOpenReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSpackOpenReq packOpenReq
        {
            get { return _packOpenReq; }
            set { _packOpenReq = value; }
        }
        /// <summary>
        /// Numbers 240 to 259 are all taken except 249 and 258, shared among battle, chat, escort,
        /// tower, fishing and rune requests. A new member in this range must use one of those two.
        /// </summary>
        private CSBattleInviteFriend _battleInviteFriend = null;
        /// <summary>
        /// 242 &lt;&lt; 3 | 2 = 1938 = 15 * 128 + 18, key bytes 0x92 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(242, IsRequired = false, Name=@"battleInviteFriend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBattleInviteFriend battleInviteFriend
        {
            get { return _battleInviteFriend; }
            set { _battleInviteFriend = value; }
        }
        private CSBattleInviteWorld _battleInviteWorld = null;
        /// <summary>
        /// 245 &lt;&lt; 3 | 2 = 1962 = 15 * 128 + 42, key bytes 0xAA 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(245, IsRequired = false, Name=@"battleInviteWorld", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBattleInviteWorld battleInviteWorld
        {
            get { return _battleInviteWorld; }
            set { _battleInviteWorld = value; }
        }
        private CSBattleRoomJoin _battleRoomJoin = null;
        /// <summary>
        /// 243 &lt;&lt; 3 | 2 = 1946 = 15 * 128 + 26, key bytes 0x9A 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(243, IsRequired = false, Name=@"battleRoomJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBattleRoomJoin battleRoomJoin
        {
            get { return _battleRoomJoin; }
            set { _battleRoomJoin = value; }
        }
        private CSBattleRoomReady _battleRoomReady = null;
        /// <summary>
        /// 256 &lt;&lt; 3 | 2 = 2050 = 16 * 128 + 2, key bytes 0x82 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(256, IsRequired = false, Name=@"battleRoomReady", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBattleRoomReady battleRoomReady
        {
            get { return _battleRoomReady; }
            set { _battleRoomReady = value; }
        }
        private CSBattleRoomTick _battleRoomTick = null;
        /// <summary>
        /// 246 &lt;&lt; 3 | 2 = 1970 = 15 * 128 + 50, key bytes 0xB2 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(246, IsRequired = false, Name=@"battleRoomTick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBattleRoomTick battleRoomTick
        {
            get { return _battleRoomTick; }
            set { _battleRoomTick = value; }
        }
        private CSBattleRelive _battleRelive = null;
        /// <summary>
        /// 257 &lt;&lt; 3 | 2 = 2058 = 16 * 128 + 10, key bytes 0x8A 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(257, IsRequired = false, Name=@"battleRelive", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBattleRelive battleRelive
        {
            get { return _battleRelive; }
            set { _battleRelive = value; }
        }
        private CSBattleSetStatus _battleSetStatus = null;
        /// <summary>
        /// 259 &lt;&lt; 3 | 2 = 2074 = 16 * 128 + 26, key bytes 0x9A 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(259, IsRequired = false, Name=@"battleSetStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSBattleSetStatus battleSetStatus
        {
            get { return _battleSetStatus; }
            set { _battleSetStatus = value; }
        }
        private TeamPvp _teamPvpReq = null;
        /// <summary>
        /// The same holds for this property: it is a nested message under number 325, with a
        /// two-byte key of 325 &lt;&lt; 3 | 2 = 2602.
        /// </summary>
        [global::ProtoBuf.ProtoMember(325, IsRequired = false, Name=@"teamPvpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TeamPvp teamPvpReq
        {
            get { return _teamPvpReq; }
            set { _teamPvpReq = value; }
        }
        /// <summary>
        /// svipcodereq at 248 and checksvipcode at 255 have separate numbers and separate types, so
        /// sending one never fills the other on the receiving side.
        /// </summary>
        private CSSvipCode _svipcodereq = null;
        /// <summary>
        /// 248 &lt;&lt; 3 | 2 = 1986 = 15 * 128 + 66, key bytes 0xC2 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(248, IsRequired = false, Name=@"svipcodereq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSSvipCode svipcodereq
        {
            get { return _svipcodereq; }
            set { _svipcodereq = value; }
        }
        private CSCheckSvipCode _checksvipcode = null;
        /// <summary>
        /// 255 &lt;&lt; 3 | 2 = 2042 = 15 * 128 + 122, key bytes 0xFA 0x0F, the largest key whose
        /// second byte is 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(255, IsRequired = false, Name=@"checksvipcode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSCheckSvipCode checksvipcode
        {
            get { return _checksvipcode; }
            set { _checksvipcode = value; }
        }
        private CSfuwenEquipUpReq _fuwenEquipUpReq = null;
        /// <summary>
        /// 252, 253 and 254 give keys 2018, 2026 and 2034, sent as 0xE2, 0xEA and 0xF2, each
        /// followed by 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(252, IsRequired = false, Name=@"fuwenEquipUpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSfuwenEquipUpReq fuwenEquipUpReq
        {
            get { return _fuwenEquipUpReq; }
            set { _fuwenEquipUpReq = value; }
        }
        private CSfuwenEquipDownReq _fuwenEquipDownReq = null;
        [global::ProtoBuf.ProtoMember(253, IsRequired = false, Name=@"fuwenEquipDownReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSfuwenEquipDownReq fuwenEquipDownReq
        {
            get { return _fuwenEquipDownReq; }
            set { _fuwenEquipDownReq = value; }
        }
        private CSfuwenStrengthReq _fuwenStrengthReq = null;
        [global::ProtoBuf.ProtoMember(254, IsRequired = false, Name=@"fuwenStrengthReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSfuwenStrengthReq fuwenStrengthReq
        {
            get { return _fuwenStrengthReq; }
            set { _fuwenStrengthReq = value; }
        }
        private CSfuwenAscOrderEquReq _fuwenAscOrderEquReq = null;
        /// <summary>
        /// 262 and 263 give keys 2098 and 2106, sent as 0xB2 0x10 and 0xBA 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(262, IsRequired = false, Name=@"fuwenAscOrderEquReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSfuwenAscOrderEquReq fuwenAscOrderEquReq
        {
            get { return _fuwenAscOrderEquReq; }
            set { _fuwenAscOrderEquReq = value; }
        }
        private CSfuwenAscOrderUnEquReq _fuwenAscOrderUnEquReq = null;
        [global::ProtoBuf.ProtoMember(263, IsRequired = false, Name=@"fuwenAscOrderUnEquReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSfuwenAscOrderUnEquReq fuwenAscOrderUnEquReq
        {
            get { return _fuwenAscOrderUnEquReq; }
            set { _fuwenAscOrderUnEquReq = value; }
        }
        private CSTitleActiveReq _titleActiveReq = null;
        /// <summary>
        /// 260 and 261 give keys 2082 and 2090, sent as 0xA2 0x10 and 0xAA 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(260, IsRequired = false, Name=@"titleActiveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTitleActiveReq titleActiveReq
        {
            get { return _titleActiveReq; }
            set { _titleActiveReq = value; }
        }
        private CSTitleSetReq _titleSetReq = null;
        [global::ProtoBuf.ProtoMember(261, IsRequired = false, Name=@"titleSetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTitleSetReq titleSetReq
        {
            get { return _titleSetReq; }
            set { _titleSetReq = value; }
        }
        private CSTitleHideReq _titleHideReq = null;
        /// <summary>
        /// 265 &lt;&lt; 3 | 2 = 2122 = 16 * 128 + 74, key bytes 0xCA 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(265, IsRequired = false, Name=@"titleHideReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTitleHideReq titleHideReq
        {
            get { return _titleHideReq; }
            set { _titleHideReq = value; }
        }
        /// <summary>
        /// The guild boss and PVE members share the 270s and 280s with wing engraving (286 to 288),
        /// destiny compose (289) and equip refine (290). That leaves 272, 273, 276 to 278, 280, 283
        /// and 285 unused here.
        /// </summary>
        private CSGuildBossGroup _guildBossGroup = null;
        /// <summary>
        /// 274 and 275 give keys 2194 and 2202, sent as 0x92 0x11 and 0x9A 0x11.
        /// </summary>
        [global::ProtoBuf.ProtoMember(274, IsRequired = false, Name=@"guildBossGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildBossGroup guildBossGroup
        {
            get { return _guildBossGroup; }
            set { _guildBossGroup = value; }
        }
        private CSGuildBossSelect _guildBossSelect = null;
        [global::ProtoBuf.ProtoMember(275, IsRequired = false, Name=@"guildBossSelect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildBossSelect guildBossSelect
        {
            get { return _guildBossSelect; }
            set { _guildBossSelect = value; }
        }
        private CSGuildBossClearDead _guildBossClearDead = null;
        /// <summary>
        /// 284 &lt;&lt; 3 | 2 = 2274 = 17 * 128 + 98, key bytes 0xE2 0x11.
        /// </summary>
        [global::ProtoBuf.ProtoMember(284, IsRequired = false, Name=@"guildBossClearDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSGuildBossClearDead guildBossClearDead
        {
            get { return _guildBossClearDead; }
            set { _guildBossClearDead = value; }
        }
        private CSPVEHarm _PVEHarm = null;
        /// <summary>
        /// 279 &lt;&lt; 3 | 2 = 2234 = 17 * 128 + 58, key bytes 0xBA 0x11.
        /// </summary>
        [global::ProtoBuf.ProtoMember(279, IsRequired = false, Name=@"PVEHarm", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPVEHarm PVEHarm
        {
            get { return _PVEHarm; }
            set { _PVEHarm = value; }
        }
        private CSPVEEnter _PVEEnter = null;
        /// <summary>
        /// 281 and 282 give keys 2250 and 2258, sent as 0xCA 0x11 and 0xD2 0x11.
        /// </summary>
        [global::ProtoBuf.ProtoMember(281, IsRequired = false, Name=@"PVEEnter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPVEEnter PVEEnter
        {
            get { return _PVEEnter; }
            set { _PVEEnter = value; }
        }
        private CSPVESkillMove _PVESkillMove = null;
        [global::ProtoBuf.ProtoMember(282, IsRequired = false, Name=@"PVESkillMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSPVESkillMove PVESkillMove
        {
            get { return _PVESkillMove; }
            set { _PVESkillMove = value; }
        }
        /// <summary>
        /// The team PVE members run from 302 to 319 with 305, 306 and 316 unused; 315 in that span
        /// belongs to viewRebackReq.
        /// </summary>
        private CSTeamPVECreate _teamPVECreate = null;
        /// <summary>
        /// 302 and 303 give keys 2418 and 2426, sent as 0xF2 0x12 and 0xFA 0x12. Number 304 below
        /// rolls over to 0x82 0x13.
        /// </summary>
        [global::ProtoBuf.ProtoMember(302, IsRequired = false, Name=@"teamPVECreate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVECreate teamPVECreate
        {
            get { return _teamPVECreate; }
            set { _teamPVECreate = value; }
        }
        private CSTeamPVEJoin _teamPVEJoin = null;
        [global::ProtoBuf.ProtoMember(303, IsRequired = false, Name=@"teamPVEJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVEJoin teamPVEJoin
        {
            get { return _teamPVEJoin; }
            set { _teamPVEJoin = value; }
        }
        private CSTeamPVEKickoff _teamPVEKickoff = null;
        /// <summary>
        /// 304 &lt;&lt; 3 | 2 = 2434 = 19 * 128 + 2, key bytes 0x82 0x13.
        /// </summary>
        [global::ProtoBuf.ProtoMember(304, IsRequired = false, Name=@"teamPVEKickoff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVEKickoff teamPVEKickoff
        {
            get { return _teamPVEKickoff; }
            set { _teamPVEKickoff = value; }
        }
        private CSTeamPVEList _teamPVEList = null;
        /// <summary>
        /// 307 through 312 give keys 2458 to 2498 in steps of 8, with first bytes from 0x9A up to
        /// 0xC2, each followed by 0x13.
        /// </summary>
        [global::ProtoBuf.ProtoMember(307, IsRequired = false, Name=@"teamPVEList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVEList teamPVEList
        {
            get { return _teamPVEList; }
            set { _teamPVEList = value; }
        }
        private CSTeamPVEQuit _teamPVEQuit = null;
        [global::ProtoBuf.ProtoMember(308, IsRequired = false, Name=@"teamPVEQuit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVEQuit teamPVEQuit
        {
            get { return _teamPVEQuit; }
            set { _teamPVEQuit = value; }
        }
        private CSTeamPVEReady _teamPVEReady = null;
        [global::ProtoBuf.ProtoMember(309, IsRequired = false, Name=@"teamPVEReady", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVEReady teamPVEReady
        {
            get { return _teamPVEReady; }
            set { _teamPVEReady = value; }
        }
        private CSTeamPVEStart _teamPVEStart = null;
        [global::ProtoBuf.ProtoMember(310, IsRequired = false, Name=@"teamPVEStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVEStart teamPVEStart
        {
            get { return _teamPVEStart; }
            set { _teamPVEStart = value; }
        }
        private CSTeamPVEPersonSync _teamPVEPersonSync = null;
        [global::ProtoBuf.ProtoMember(311, IsRequired = false, Name=@"teamPVEPersonSync", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVEPersonSync teamPVEPersonSync
        {
            get { return _teamPVEPersonSync; }
            set { _teamPVEPersonSync = value; }
        }
        private CSTeamPVETaskStart _teamPVETaskStart = null;
        [global::ProtoBuf.ProtoMember(312, IsRequired = false, Name=@"teamPVETaskStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVETaskStart teamPVETaskStart
        {
            get { return _teamPVETaskStart; }
            set { _teamPVETaskStart = value; }
        }
        private CSTeamPVERevive _teamPVERevive = null;
        /// <summary>
        /// 314 &lt;&lt; 3 | 2 = 2514 = 19 * 128 + 82, key bytes 0xD2 0x13.
        /// </summary>
        [global::ProtoBuf.ProtoMember(314, IsRequired = false, Name=@"teamPVERevive", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVERevive teamPVERevive
        {
            get { return _teamPVERevive; }
            set { _teamPVERevive = value; }
        }
        private CSTeamPVEMemberSync _teamPVEMemberSync = null;
        /// <summary>
        /// 313 follows 314 in the source. As above, only the numbers matter to the encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(313, IsRequired = false, Name=@"teamPVEMemberSync", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVEMemberSync teamPVEMemberSync
        {
            // 313 << 3 | 2 = 2506 = 19 * 128 + 74, key bytes 0xCA 0x13.
            get { return _teamPVEMemberSync; }
            set { _teamPVEMemberSync = value; }
        }
        private CSTeamPVELock _teamPVELock = null;
        /// <summary>
        /// 317, 318 and 319 give keys 2538, 2546 and 2554, sent as 0xEA, 0xF2 and 0xFA, each
        /// followed by 0x13.
        /// </summary>
        [global::ProtoBuf.ProtoMember(317, IsRequired = false, Name=@"teamPVELock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVELock teamPVELock
        {
            get { return _teamPVELock; }
            set { _teamPVELock = value; }
        }
        private CSTeamPVEInvite _teamPVEInvite = null;
        [global::ProtoBuf.ProtoMember(318, IsRequired = false, Name=@"teamPVEInvite", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVEInvite teamPVEInvite
        {
            get { return _teamPVEInvite; }
            set { _teamPVEInvite = value; }
        }
        private CSTeamPVEUnlock _teamPVEUnlock = null;
        [global::ProtoBuf.ProtoMember(319, IsRequired = false, Name=@"teamPVEUnlock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSTeamPVEUnlock teamPVEUnlock
        {
            get { return _teamPVEUnlock; }
            set { _teamPVEUnlock = value; }
        }
        private CSWeaponAvatarSetReq _weaponAvatarSetReq = null;
        /// <summary>
        /// 329 &lt;&lt; 3 | 2 = 2634 = 20 * 128 + 74, key bytes 0xCA 0x14.
        /// </summary>
        [global::ProtoBuf.ProtoMember(329, IsRequired = false, Name=@"weaponAvatarSetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSWeaponAvatarSetReq weaponAvatarSetReq
        {
            get { return _weaponAvatarSetReq; }
            set { _weaponAvatarSetReq = value; }
        }
        /// <summary>
        /// Starts null and stays null until protobuf-net needs the store, so an envelope that never
        /// met an undeclared number carries no extension object. It is written only through the ref
        /// parameter in the method below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference, not as
        /// a public method of CSPackageBody. Extensible.GetExtensionObject receives the field by
        /// ref. When createIfMissing is true and the field is null, it creates a store and writes
        /// it back into extensionObject, so every later call returns that same store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
 }
