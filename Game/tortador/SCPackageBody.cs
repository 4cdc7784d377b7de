/*
 * Maps every server-to-client sub-message onto one protobuf-net contract. Each property binds a
 * message type to a fixed field tag, and the long time is the only scalar. On serialization
 * protobuf-net visits the attributed properties and emits a length-prefixed sub-message for each
 * one that is set. On deserialization it builds a sub-message for every tag it meets and stores it
 * through the setter. Nothing ties the properties together, so any mix of them can be present at
 * once, and a second partial declaration adds tags 13008 and 13009 to the same contract.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace tortador
{
    /// <summary>
    /// 服务器响应响应包
    /// </summary>
    [SerializableAttribute]
    [ProtoContract( Name = "SCPackageBody" )]
    public partial class SCPackageBody : IExtensible
    {
        /// <summary>
        /// Every member of this envelope is optional, and null means absent. A reader checks which
        /// properties are non-null to find out what the server sent. The declaration order in this
        /// file does not matter: protobuf-net writes fields in tag order and reads them in any
        /// order.
        /// </summary>
        private SCLogicAccInfo _accInfoRsp = null;

        /// <summary>
        /// DefaultValue(null) together with IsRequired = false means a null property is never
        /// written to the wire. A reply containing only one sub-message therefore costs only that
        /// field's bytes.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 1, IsRequired = false, Name = @"accInfoRsp", DataFormat = DataFormat.Default )]
        public SCLogicAccInfo accInfoRsp
        {
            // The property is a plain field accessor with no copy and no validation. Whatever
            // object is assigned here is the instance that gets serialized.
            get { return this._accInfoRsp; }
            // Assigning one property leaves all the others untouched. When a single SCPackageBody
            // is reused for a second packet, everything set for the first packet is still present
            // and is written again, unless each such property is first set back to null.
            set { this._accInfoRsp = value; }
        }
        /// <summary>
        /// A sub-message uses wire type 2, so tag 177 gives the key 177 × 8 + 2 = 1418, written as
        /// the varint bytes 0x8A 0x0B. Every tag from 16 to 2047 costs the same two bytes, so
        /// moving a member within that range never changes the packet size.
        /// </summary>
        private SCClientSwitch _clientSwitch = null;

        /// <summary>
        /// Tag 177 sits far from its neighbours. Tags are the only thing the wire carries, so each
        /// number must stay fixed and be shared with the server, whatever order the properties
        /// appear in here.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 177, IsRequired = false, Name = @"clientSwitch", DataFormat = DataFormat.Default )]
        public SCClientSwitch clientSwitch
        {
            get { return this._clientSwitch; }
            set { this._clientSwitch = value; }
        }

        /// <summary>
        /// Tag 41 is placed next to account data, but numbering is not grouped by feature anywhere
        /// in this class. When adding a field, search the whole file for the number before reusing
        /// one.
        /// </summary>
        private SCRoleLevelChange _roleLevelChange = null;
        /// <summary>
        /// Tag 41 gives key 330, bytes 0xCA 0x02. A present but empty SCRoleLevelChange still goes
        /// out as those two bytes plus a zero length byte. The receiver then gets a non-null object
        /// with every field unset, which differs from the property staying null.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 41, IsRequired = false, Name = @"roleLevelChange", DataFormat = DataFormat.Default )]
        public SCRoleLevelChange roleLevelChange
        {
            get { return this._roleLevelChange; }
            set { this._roleLevelChange = value; }
        }
        /// <summary>
        /// If the same tag arrives twice in one packet, protobuf merges the second sub-message into
        /// the first instead of replacing it. Scalar fields inside take the later value and
        /// repeated fields are appended, so two change-code replies in one envelope yield one
        /// combined SCChangeCodeRsp.
        /// </summary>
        private SCChangeCodeRsp _changeCodeRsp = null;
        /// <summary>
        /// The attribute order (ProtoMember before or after DefaultValue) differs from one property
        /// to the next and has no effect on serialization.
        /// </summary>
        [ProtoMember( 226, IsRequired = false, Name = @"changeCodeRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChangeCodeRsp changeCodeRsp
        {
            get { return this._changeCodeRsp; }
            set { this._changeCodeRsp = value; }
        }

        /// <summary>
        /// The explicit null equals the CLR default for a reference field. A newly constructed
        /// SCPackageBody therefore holds no sub-messages and has time at 0, and serializing it
        /// produces no bytes unless extension data was attached.
        /// </summary>
        private SCRoleIsOnline _roleIsOnline = null;
        [DefaultValue( null )]
        [ProtoMember( 306, IsRequired = false, Name = @"roleIsOnline", DataFormat = DataFormat.Default )]
        public SCRoleIsOnline roleIsOnline
        {
            get { return this._roleIsOnline; }
            set { this._roleIsOnline = value; }
        }

        /// <summary>
        /// The property name starts with an upper-case letter while most start lower-case. The Name
        /// string in ProtoMember is used only for schema and text output, not on the binary wire,
        /// so renaming it does not break compatibility; changing the tag would.
        /// </summary>
        private SCResetModelRsp _ResetModelRsp = null;
        /// <summary>
        /// Tag 330 gives key 2642, bytes 0xD2 0x14. Renaming the C# property changes nothing on the
        /// wire, but every line of code that reads ResetModelRsp by name has to change with it.
        /// </summary>
        [ProtoMember( 330, IsRequired = false, Name = @"ResetModelRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCResetModelRsp ResetModelRsp
        {
            get { return this._ResetModelRsp; }
            set { this._ResetModelRsp = value; }
        }
        /// <summary>
        /// If the type of this property changed while tag 334 stayed, both sides would read the
        /// same bytes with different message layouts. protobuf does not check for that; it parses
        /// the inner fields by their own tags, so mismatched inner tags go unnoticed or land in the
        /// wrong members.
        /// </summary>
        private SCNoticeClient _noticeClient = null;

        [DefaultValue( null )]
        [ProtoMember( 334, IsRequired = false, Name = @"noticeClient", DataFormat = DataFormat.Default )]
        public SCNoticeClient noticeClient
        {
            get { return this._noticeClient; }
            set { this._noticeClient = value; }
        }

        /// <summary>
        /// Tags 2 and 3 are among the smallest numbers here and encode in one key byte. Protobuf
        /// keys for tags 1 to 15 take one byte and tags 16 to 2047 take two, which is why the
        /// frequent bag messages are cheap to send.
        /// </summary>
        private SCBagDataRsp _bagDataRsp = null;

        /// <summary>
        /// Each sub-message carries a varint length before its bytes: one length byte below 128
        /// bytes, two from 128 to 16383. A 300-byte SCBagDataRsp therefore costs 1 key byte + 2
        /// length bytes + 300 = 303 bytes at this tag.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 2, IsRequired = false, Name = @"bagDataRsp", DataFormat = DataFormat.Default )]
        public SCBagDataRsp bagDataRsp
        {
            get { return this._bagDataRsp; }
            set { this._bagDataRsp = value; }
        }

        /// <summary>
        /// A push, unlike a reply, is sent without a matching request, yet it travels in the same
        /// envelope under its own tag. The receiving code decides behaviour from which field is
        /// set, not from any request id held in this class.
        /// </summary>
        private SCBagChangePush _bagChangePush = null;

        /// <summary>
        /// Nothing in this class makes the members exclusive, so one envelope can hold the bag
        /// reply at tag 2 and this push at tag 3 together. Receiving code that returns after the
        /// first non-null property it finds would skip the second one.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 3, IsRequired = false, Name = @"bagChangePush", DataFormat = DataFormat.Default )]
        public SCBagChangePush bagChangePush
        {
            get { return this._bagChangePush; }
            set { this._bagChangePush = value; }
        }
        /// <summary>
        /// Tag 225 gives key 1802, bytes 0x8A 0x0E. Renumbering this member to save a key byte
        /// would only help if the new tag were 15 or below. The server would have to move in step,
        /// or its bytes would go to the extension object instead of this property.
        /// </summary>
        private SCBagGiftUseRsp _bagGiftUseRsp = null;
        [ProtoMember( 225, IsRequired = false, Name = @"bagGiftUseRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBagGiftUseRsp bagGiftUseRsp
        {
            get { return this._bagGiftUseRsp; }
            set { this._bagGiftUseRsp = value; }
        }

        // card summon
        private SCCardSummonRsp _cardSummonRsp = null;
        /// <summary>
        /// The setter stores the caller's reference, not a copy. Changes made to this
        /// SCCardSummonRsp after assignment but before serialization show up in the written bytes,
        /// and one object assigned to two envelopes is shared by both of them.
        /// </summary>
        [ProtoMember( 5, IsRequired = false, Name = @"cardSummonRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCCardSummonRsp cardSummonRsp
        {
            get { return this._cardSummonRsp; }
            set { this._cardSummonRsp = value; }
        }

        // card starup
        private SCCardStarUpRsp _cardStarUpRsp = null;
        /// <summary>
        /// Tag 7 gives the one-byte key 58 (0x3A). A 20-byte star-up reply costs 1 + 1 + 20 = 22
        /// bytes here, against 23 bytes at any tag from 16 to 2047.
        /// </summary>
        [ProtoMember( 7, IsRequired = false, Name = @"cardStarUpRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCCardStarUpRsp cardStarUpRsp
        {
            get { return this._cardStarUpRsp; }
            set { this._cardStarUpRsp = value; }
        }
        /// <summary>
        /// Tag 301 belongs to the card group even though it is numbered among battle and chat tags;
        /// the number is what both sides agree on.
        /// </summary>
        private SCCardMJTangRsp _cardMJTangRsp = null;
        /// <summary>
        /// Tag 301 gives key 2410, bytes 0xEA 0x12, one byte more than the card replies at tags 5
        /// and 7. A handler for card updates has to test this property as well as the low-numbered
        /// ones, because nothing links them.
        /// </summary>
        [ProtoMember( 301, IsRequired = false, Name = @"cardMJTangRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCCardMJTangRsp cardMJTangRsp
        {
            get { return this._cardMJTangRsp; }
            set { this._cardMJTangRsp = value; }
        }

        //cardData_one info
        private SCCardData_one_Rsp _cardData_one_Rsp = null;
        /// <summary>
        /// Tag 78 gives key 626, bytes 0xF2 0x04. The property name and its Name string match
        /// exactly, underscores included.
        /// </summary>
        [ProtoMember( 78, IsRequired = false, Name = @"cardData_one_Rsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCCardData_one_Rsp cardData_one_Rsp
        {
            get { return this._cardData_one_Rsp; }
            set { this._cardData_one_Rsp = value; }
        }

        // pworld
        private SCPworldDataRsp _pworldDataRsp = null;

        /// <summary>
        /// Tags 8, 9, 10 and 11 give the one-byte keys 0x42, 0x4A, 0x52 and 0x5A, so the four core
        /// pworld replies each cost a single key byte.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 8, IsRequired = false, Name = @"pworldDataRsp", DataFormat = DataFormat.Default )]
        public SCPworldDataRsp pworldDataRsp
        {
            get { return this._pworldDataRsp; }
            set { this._pworldDataRsp = value; }
        }

        /// <summary>
        /// The pworld replies use tags 8 to 11 and then continue at 19 and 20. Tags 12 to 18 in
        /// between belong to the skill and shipin groups.
        /// </summary>
        private SCPworldStartRsp _pworldStartRsp = null;
        /// <summary>
        /// No sequence number or request id is stored here. When a start reply and a finish reply
        /// arrive in different packets, their relative order is known only from the order in which
        /// the packets are read.
        /// </summary>
        [ProtoMember( 9, IsRequired = false, Name = @"pworldStartRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPworldStartRsp pworldStartRsp
        {
            get { return this._pworldStartRsp; }
            set { this._pworldStartRsp = value; }
        }

        /// <summary>
        /// Deserializing into a fresh SCPackageBody leaves every tag that is not in the input null.
        /// Merging new bytes into an existing body instead keeps the old values of absent tags, so
        /// a stale start reply could sit next to a new finish reply.
        /// </summary>
        private SCPworldFinishRsp _pworldFinishRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 10, IsRequired = false, Name = @"pworldFinishRsp", DataFormat = DataFormat.Default )]
        public SCPworldFinishRsp pworldFinishRsp
        {
            get { return this._pworldFinishRsp; }
            set { this._pworldFinishRsp = value; }
        }

        /// <summary>
        /// Tag 11 is the last pworld tag with a one-byte key, 0x5A. The reward reply is handled
        /// like the others: null unless the server sent it.
        /// </summary>
        private SCPworldGetrewardRsp _pworldGetrewardRsp = null;
        [ProtoMember( 11, IsRequired = false, Name = @"pworldGetrewardRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPworldGetrewardRsp pworldGetrewardRsp
        {
            get { return this._pworldGetrewardRsp; }
            set { this._pworldGetrewardRsp = value; }
        }
        private SCPworldSweepRsp _pworldSweepRsp = null;
        /// <summary>
        /// Tag 19 gives key 154, bytes 0x9A 0x01, and tag 20 below gives 162, bytes 0xA2 0x01. Both
        /// pay one byte more than the pworld tags 8 to 11.
        /// </summary>
        [ProtoMember( 19, IsRequired = false, Name = @"pworldSweepRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPworldSweepRsp pworldSweepRsp
        {
            get { return this._pworldSweepRsp; }
            set { this._pworldSweepRsp = value; }
        }
        private SCPworldReviveRsp _pworldReviveRsp = null;
        [ProtoMember( 20, IsRequired = false, Name = @"pworldReviveRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPworldReviveRsp pworldReviveRsp
        {
            get { return this._pworldReviveRsp; }
            set { this._pworldReviveRsp = value; }
        }

        // skill_one info
        private SCSkillDataRsp _SkillDataRsp = null;

        /// <summary>
        /// Tags 12 to 16 occupy the range before the two-byte key boundary at 16. The member at tag
        /// 16 already needs a two-byte key.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 12, IsRequired = false, Name = @"SkillDataRsp", DataFormat = DataFormat.Default )]
        public SCSkillDataRsp SkillDataRsp
        {
            get { return this._SkillDataRsp; }
            set { this._SkillDataRsp = value; }
        }

        // skill levup
        private SCLevupSkillRsp _SkillLevUpRsp = null;

        /// <summary>
        /// Tags 13 and 14 give the one-byte keys 0x6A and 0x72. This property is named
        /// SkillLevUpRsp while its type is SCLevupSkillRsp, and only the type decides how the bytes
        /// are parsed.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 13, IsRequired = false, Name = @"SkillLevUpRsp", DataFormat = DataFormat.Default )]
        public SCLevupSkillRsp SkillLevUpRsp
        {
            get { return this._SkillLevUpRsp; }
            set { this._SkillLevUpRsp = value; }
        }
        // skill updata
        private SCSkillUpdataUIRsp _SkillUpdataUIRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 14, IsRequired = false, Name = @"SkillUpdataUIRsp", DataFormat = DataFormat.Default )]
        public SCSkillUpdataUIRsp SkillUpdataUIRsp
        {
            get { return this._SkillUpdataUIRsp; }
            set { this._SkillUpdataUIRsp = value; }
        }

        /// <summary>
        /// Tag 15 gives key 122 (0x7A), the highest length-delimited key that still fits in one
        /// byte. Tag 16 on the next member gives 130, which already needs 0x82 0x01.
        /// </summary>
        private SCSkillBuyPointRsp _skillbuypointRsp = null;
        [ProtoMember( 15, IsRequired = false, Name = @"skillbuypointRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSkillBuyPointRsp skillbuypointRsp
        {
            get { return this._skillbuypointRsp; }
            set { this._skillbuypointRsp = value; }
        }

        private SCSkillNewRsp _skillnewRsp = null;
        [ProtoMember( 16, IsRequired = false, Name = @"skillnewRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSkillNewRsp skillnewRsp
        {
            get { return this._skillnewRsp; }
            set { this._skillnewRsp = value; }
        }

        // skill_two  SkillAdvRsp

        private SCAdvSkillRsp _SkillAdvRsp = null;
        /// <summary>
        /// Tag 157 for the advanced skill reply is not next to the other skill tags 12 to 16.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 157, IsRequired = false, Name = @"SkillAdvRsp", DataFormat = DataFormat.Default )]
        public SCAdvSkillRsp SkillAdvRsp
        {
            // The getter hands back the stored object itself, so code that edits the returned
            // SCAdvSkillRsp edits the one this envelope will serialize. Tag 157 gives key 1258,
            // bytes 0xEA 0x09.
            get { return this._SkillAdvRsp; }
            set { this._SkillAdvRsp = value; }
        }

        // shipin details
        private SCShiPinInfoRsp _shipin_Info = null;
        /// <summary>
        /// Tag 85 gives key 682, bytes 0xAA 0x05. The property is named shipin_Info while its type
        /// is SCShiPinInfoRsp, so searching for the type name finds the handler more reliably than
        /// searching for the property name.
        /// </summary>
        [ProtoMember( 85, IsRequired = false, Name = @"shipin_Info", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCShiPinInfoRsp shipin_Info
        {
            get { return this._shipin_Info; }
            set { this._shipin_Info = value; }
        }

        //shipin strengtn
        private SCShiPinStrengthRsp _sp_strengthRsp = null;

        /// <summary>
        /// Tag 18 is the shipin strength reply, while the shipin info reply above uses tag 85.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 18, IsRequired = false, Name = @"sp_strengthRsp", DataFormat = DataFormat.Default )]
        public SCShiPinStrengthRsp sp_strengthRsp
        {
            // Tag 18 gives key 146, bytes 0x92 0x01. The property sp_strengthRsp holds an
            // SCShiPinStrengthRsp.
            get { return this._sp_strengthRsp; }
            set { this._sp_strengthRsp = value; }
        }

        //装备精炼
        private SCEquipRefineRsp _equipRefineRsp = null;
        /// <summary>
        /// The equipment refine, wash and advance replies use tags 365 to 380, far from the main
        /// equipment block at 244 to 291 further down.
        /// </summary>
        [ProtoMember( 365, IsRequired = false, Name = @"equipRefineRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipRefineRsp equipRefineRsp
        {
            // Tag 365 gives key 2922, bytes 0xEA 0x16. A refine reply is independent of the wash
            // and advance members below, so any of them may be set alongside it.
            get { return this._equipRefineRsp; }
            set { this._equipRefineRsp = value; }
        }

        /// <summary>
        /// Wash, auto-wash and save-wash are separate tags 367, 368 and 369, so one packet can
        /// carry any combination of them. When more than one is set, the code reading them has to
        /// choose which to apply first.
        /// </summary>
        private SCEquipWashRsp _equipWashRsp = null;
        [ProtoMember( 367, IsRequired = false, Name = @"equipWashRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipWashRsp equipWashRsp
        {
            get { return this._equipWashRsp; }
            set { this._equipWashRsp = value; }
        }

        private SCEquipAutoWashRsp _equipAutoWashRsp = null;
        [ProtoMember( 368, IsRequired = false, Name = @"equipAutoWashRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipAutoWashRsp equipAutoWashRsp
        {
            get { return this._equipAutoWashRsp; }
            set { this._equipAutoWashRsp = value; }
        }

        private SCEquipSaveWashRsp _equipSaveWashRsp = null;
        [ProtoMember( 369, IsRequired = false, Name = @"equipSaveWashRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipSaveWashRsp equipSaveWashRsp
        {
            get { return this._equipSaveWashRsp; }
            set { this._equipSaveWashRsp = value; }
        }

        /// <summary>
        /// Tag 380 gives key 3042, bytes 0xE2 0x17. Like the other equipment replies it is null
        /// unless received or assigned.
        /// </summary>
        private SCEquipAdvanceRsp _equipAdvanceRsp = null;
        [ProtoMember( 380, IsRequired = false, Name = @"equipAdvanceRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipAdvanceRsp equipAdvanceRsp
        {
            get { return this._equipAdvanceRsp; }
            set { this._equipAdvanceRsp = value; }
        }

        // arena main
        private SCArenaDataRsp _arenaDataRsp = null;

        /// <summary>
        /// Arena messages use tags 21 to 24, then 86 for finish and 252 for the top-three info.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 21, IsRequired = false, Name = @"arenaDataRsp", DataFormat = DataFormat.Default )]
        public SCArenaDataRsp arenaDataRsp
        {
            // Tags 21 to 24 give the keys 170, 178, 186 and 194, each written as two bytes ending
            // in 0x01.
            get { return this._arenaDataRsp; }
            set { this._arenaDataRsp = value; }
        }

        // arena opponentInfo
        private SCArenaOpponentInfoRsp _arenaOpponentInfoRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 22, IsRequired = false, Name = @"arenaOpponentInfoRsp", DataFormat = DataFormat.Default )]
        public SCArenaOpponentInfoRsp arenaOpponentInfoRsp
        {
            get { return this._arenaOpponentInfoRsp; }
            set { this._arenaOpponentInfoRsp = value; }
        }

        // arena start
        private SCArenaStartRsp _arenaStartRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 23, IsRequired = false, Name = @"arenaStartRsp", DataFormat = DataFormat.Default )]
        public SCArenaStartRsp arenaStartRsp
        {
            get { return this._arenaStartRsp; }
            set { this._arenaStartRsp = value; }
        }

        // arena finish
        private SCArenaFinishRsp _arenaFinishRsp = null;

        /// <summary>
        /// Tag 86 gives key 690, bytes 0xB2 0x05. Arena start at 23 and finish at 86 are separate
        /// fields, so a finish reply never overwrites a start reply; both stay set on a body into
        /// which both were merged.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 86, IsRequired = false, Name = @"arenaFinishRsp", DataFormat = DataFormat.Default )]
        public SCArenaFinishRsp arenaFinishRsp
        {
            get { return this._arenaFinishRsp; }
            set { this._arenaFinishRsp = value; }
        }

        // arena arenaBestRankChangePush
        private SCArenaBestRankChangePush _arenaBestRankChangePush = null;

        [DefaultValue( null )]
        [ProtoMember( 24, IsRequired = false, Name = @"arenaBestRankChangePush", DataFormat = DataFormat.Default )]
        public SCArenaBestRankChangePush arenaBestRankChangePush
        {
            get { return this._arenaBestRankChangePush; }
            set { this._arenaBestRankChangePush = value; }
        }
        // arena arenaTopthreeInfoRsp
        private SCArenaTopthreeInfoRsp _arenaTopthreeInfoRsp = null;

        /// <summary>
        /// Tag 252 gives key 2018, bytes 0xE2 0x0F, the same two-byte cost as the arena tags 21 to
        /// 24.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 252, IsRequired = false, Name = @"arenaTopthreeInfoRsp", DataFormat = DataFormat.Default )]
        public SCArenaTopthreeInfoRsp arenaTopthreeInfoRsp
        {
            get { return this._arenaTopthreeInfoRsp; }
            set { this._arenaTopthreeInfoRsp = value; }
        }
        // rank
        private SCRankInfoRsp _rankInfoRsp = null;
        /// <summary>
        /// Tag 366 falls inside the numbers used by equipment (365, 367 to 369), not beside the
        /// other rank tags 25 and 26.
        /// </summary>
        [ProtoMember( 366, IsRequired = false, Name = @"rankInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCRankInfoRsp rankInfoRsp
        {
            // Tag 366 gives key 2930, bytes 0xF2 0x16. The getter returns null whenever no rank
            // info was read into or assigned to this body, so callers must test it before use.
            get { return this._rankInfoRsp; }
            set { this._rankInfoRsp = value; }
        }
        // RankShowInfoRsp
        private SCRankShowInfoRsp _RankShowInfoRsp = null;
        /// <summary>
        /// Tags 25 and 26 give keys 202 and 210, bytes 0xCA 0x01 and 0xD2 0x01. The show-info and
        /// role-info replies are independent of rankInfoRsp at 366.
        /// </summary>
        [ProtoMember( 25, IsRequired = false, Name = @"RankShowInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCRankShowInfoRsp RankShowInfoRsp
        {
            get { return this._RankShowInfoRsp; }
            set { this._RankShowInfoRsp = value; }
        }

        // RankRoleInfoRsp
        private SCRankRoleInfoRsp _RankRoleInfoRsp = null;
        [ProtoMember( 26, IsRequired = false, Name = @"RankRoleInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCRankRoleInfoRsp RankRoleInfoRsp
        {
            get { return this._RankRoleInfoRsp; }
            set { this._RankRoleInfoRsp = value; }
        }

        // router

        private SCRouterGetRsp _RouterGetRsp = null;

        /// <summary>
        /// Tag 27 gives key 218, bytes 0xDA 0x01. Its Name string matches the property exactly,
        /// upper-case first letter included.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 27, IsRequired = false, Name = @"RouterGetRsp", DataFormat = DataFormat.Default )]
        public SCRouterGetRsp RouterGetRsp
        {
            get { return this._RouterGetRsp; }
            set { this._RouterGetRsp = value; }
        }

        // UIinfoRsp
        private SCUIinfoRsp _UIinfoRsp = null;

        /// <summary>
        /// Tag 28 gives key 226, bytes 0xE2 0x01.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 28, IsRequired = false, Name = @"UIinfoRsp", DataFormat = DataFormat.Default )]
        public SCUIinfoRsp UIinfoRsp
        {
            get { return this._UIinfoRsp; }
            set { this._UIinfoRsp = value; }
        }

        /// <summary>
        /// This shake result has no group comment. It is numbered 29, between the UI info reply at
        /// 28 and the draw info reply at 30.
        /// </summary>
        private SCShakeResultsRsp _ShakeResultsRsp = null;

        /// <summary>
        /// Tag 29 gives key 234, bytes 0xEA 0x01. An empty shake result still counts as present.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 29, IsRequired = false, Name = @"ShakeResultsRsp", DataFormat = DataFormat.Default )]
        public SCShakeResultsRsp ShakeResultsRsp
        {
            get { return this._ShakeResultsRsp; }
            set { this._ShakeResultsRsp = value; }
        }

        // draw info
        private SCDrawInfoRsp _drawInfo = null;

        /// <summary>
        /// Tag 30 gives key 242, bytes 0xF2 0x01, and drawDo at 31 below gives 250, bytes 0xFA
        /// 0x01.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 30, IsRequired = false, Name = @"drawInfo", DataFormat = DataFormat.Default )]
        public SCDrawInfoRsp drawInfo
        {
            get { return this._drawInfo; }
            set { this._drawInfo = value; }
        }
        //专属宝箱
        private SCCasketInfoRsp _casketInfo = null;
        /// <summary>
        /// Tag 162 gives key 1298, bytes 0x92 0x0A. It is declared between the draw info and
        /// draw-do members although its number is far from both of them.
        /// </summary>
        [ProtoMember( 162, IsRequired = false, Name = @"casketInfo", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCCasketInfoRsp casketInfo
        {
            get { return this._casketInfo; }
            set { this._casketInfo = value; }
        }
        // drawDo draw
        private SCDrawDoRsp _drawDo = null;

        [DefaultValue( null )]
        [ProtoMember( 31, IsRequired = false, Name = @"drawDo", DataFormat = DataFormat.Default )]
        public SCDrawDoRsp drawDo
        {
            get { return this._drawDo; }
            set { this._drawDo = value; }
        }

        // heartbeat
        private SCHeartBeat _heartbeat = null;

        /// <summary>
        /// The heartbeat travels in the same envelope as every other message, so a heartbeat is
        /// decoded by the full envelope serializer like any reply.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 32, IsRequired = false, Name = @"heartbeat", DataFormat = DataFormat.Default )]
        public SCHeartBeat heartbeat
        {
            // An empty SCHeartBeat still makes this property non-null. On the wire it is the key
            // for tag 32, 258 = 0x82 0x02, plus a zero length byte: three bytes in all.
            get { return this._heartbeat; }
            set { this._heartbeat = value; }
        }

        /// <summary>
        /// The kickoff message arrives as an ordinary optional field; its presence, not any
        /// separate frame type, is what tells the client about it.
        /// </summary>
        private SCKickoff _kickoff = null;

        /// <summary>
        /// Tag 176 gives key 1410, bytes 0x82 0x0B, one tag below clientSwitch at 177. Because it
        /// shares the envelope, a kickoff can arrive in the same packet as ordinary replies, and
        /// the handlers for those replies still see them.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 176, IsRequired = false, Name = @"kickoff", DataFormat = DataFormat.Default )]
        public SCKickoff kickoff
        {
            get { return this._kickoff; }
            set { this._kickoff = value; }
        }
        //dynamic动态表
        private SCDynamicSheet _dynamicSheet = null;
        /// <summary>
        /// Tag 378 gives key 3026, bytes 0xD2 0x17. Whatever the dynamic sheet contains is opaque
        /// to this class; only its presence and tag are visible here.
        /// </summary>
        [ProtoMember( 378, IsRequired = false, Name = @"dynamicSheet", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCDynamicSheet dynamicSheet
        {
            get { return this._dynamicSheet; }
            set { this._dynamicSheet = value; }
        }

        /// <summary>
        /// The activity replies use tags 33 to 35 and then jump to 155 and 230.
        /// </summary>
        private SCActivityDataRsp _activityDataRsp = null;
        /// <summary>
        /// Tag 33 gives key 266, bytes 0x8A 0x02.
        /// </summary>
        [ProtoMember( 33, IsRequired = false, Name = @"activityDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCActivityDataRsp activityDataRsp
        {
            get { return this._activityDataRsp; }
            set { this._activityDataRsp = value; }
        }

        private SCActivityStartRsp _activityStartRsp = null;

        /// <summary>
        /// Activity start at 34 and finish at 35 are independent members. Nothing here requires a
        /// start reply to have been seen before a finish reply is stored.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 34, IsRequired = false, Name = @"activityStartRsp", DataFormat = DataFormat.Default )]
        public SCActivityStartRsp activityStartRsp
        {
            get { return this._activityStartRsp; }
            set { this._activityStartRsp = value; }
        }

        private SCActivityFinishRsp _activityFinishRsp = null;
        [ProtoMember( 35, IsRequired = false, Name = @"activityFinishRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCActivityFinishRsp activityFinishRsp
        {
            get { return this._activityFinishRsp; }
            set { this._activityFinishRsp = value; }
        }

        private SCActivityGetCDtimeRsp _activityGetCDtimeRsp = null;
        /// <summary>
        /// Tag 155 gives key 1242, bytes 0xDA 0x09.
        /// </summary>
        [ProtoMember( 155, IsRequired = false, Name = @"activityGetCDtimeRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCActivityGetCDtimeRsp activityGetCDtimeRsp
        {
            get { return this._activityGetCDtimeRsp; }
            set { this._activityGetCDtimeRsp = value; }
        }

        private SCActivitySweepRsp _activitySweepRsp = null;
        /// <summary>
        /// Tag 230 gives key 1842, bytes 0xB2 0x0E. The sweep reply is the last member of the
        /// activity group.
        /// </summary>
        [ProtoMember( 230, IsRequired = false, Name = @"activitySweepRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCActivitySweepRsp activitySweepRsp
        {
            get { return this._activitySweepRsp; }
            set { this._activitySweepRsp = value; }
        }

        // Diamond
        private SCDiamondUIinfoRsp _DiamondUIinfoRsp = null;
        /// <summary>
        /// The diamond replies use tags 36, 164, 174 and 175 rather than a contiguous block.
        /// </summary>
        [ProtoMember( 36, IsRequired = false, Name = @"DiamondUIinfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCDiamondUIinfoRsp DiamondUIinfoRsp
        {
            // Tag 36 gives key 290, bytes 0xA2 0x02.
            get { return this._DiamondUIinfoRsp; }
            set { this._DiamondUIinfoRsp = value; }
        }

        /// <summary>
        /// Tag 164 gives key 1314, bytes 0xA2 0x0A.
        /// </summary>
        private SCDiamondCheckRsp _DiamondCheckRsp = null;
        [ProtoMember( 164, IsRequired = false, Name = @"DiamondCheckRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCDiamondCheckRsp DiamondCheckRsp
        {
            get { return this._DiamondCheckRsp; }
            set { this._DiamondCheckRsp = value; }
        }

        /// <summary>
        /// The property is NotifyDiamondRsp but its type is SCNotifyDiamondBuyRsp. Tag 174 gives
        /// key 1394, bytes 0xF2 0x0A.
        /// </summary>
        private SCNotifyDiamondBuyRsp _NotifyDiamondRsp = null;
        [ProtoMember( 174, IsRequired = false, Name = @"NotifyDiamondRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCNotifyDiamondBuyRsp NotifyDiamondRsp
        {
            get { return this._NotifyDiamondRsp; }
            set { this._NotifyDiamondRsp = value; }
        }

        /// <summary>
        /// The property spells DiamondorderRsp with a lower-case o, while its type
        /// SCDiamondOrderRsp uses an upper-case one. Tag 175 gives key 1402, bytes 0xFA 0x0A.
        /// </summary>
        private SCDiamondOrderRsp _DiamondorderRsp = null;
        [ProtoMember( 175, IsRequired = false, Name = @"DiamondorderRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCDiamondOrderRsp DiamondorderRsp
        {
            get { return this._DiamondorderRsp; }
            set { this._DiamondorderRsp = value; }
        }
        // VipRewardRsp
        private SCVipRewardRsp _VipRewardRsp = null;

        /// <summary>
        /// Tag 37 gives key 298, bytes 0xAA 0x02.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 37, IsRequired = false, Name = @"VipRewardRsp", DataFormat = DataFormat.Default )]
        public SCVipRewardRsp VipRewardRsp
        {
            get { return this._VipRewardRsp; }
            set { this._VipRewardRsp = value; }
        }

        // player order
        private SCPlayerOrderRsp _PlayerOrderRsp = null;
        /// <summary>
        /// Tag 399 sits just below the gwar turn round at 400 and the team pvp tags starting at
        /// 401.
        /// </summary>
        [ProtoMember( 399, IsRequired = false, Name = @"PlayerOrderRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPlayerOrderRsp PlayerOrderRsp
        {
            // Tag 399 gives key 3194, bytes 0xFA 0x18. An order reply can share an envelope with
            // diamond notices at 174 and 175, and each sits in its own property.
            get { return this._PlayerOrderRsp; }
            set { this._PlayerOrderRsp = value; }
        }


        // MailInfoRsp
        private SCMailInfoRsp _MailInfoRsp = null;

        /// <summary>
        /// Tags 38 and 39 give keys 306 and 314, bytes 0xB2 0x02 and 0xBA 0x02.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 38, IsRequired = false, Name = @"MailInfoRsp", DataFormat = DataFormat.Default )]
        public SCMailInfoRsp MailInfoRsp
        {
            get { return this._MailInfoRsp; }
            set { this._MailInfoRsp = value; }
        }

        /// <summary>
        /// A new-mail reply and a mail info reply can be present together, and handling only one of
        /// them would drop the other for that packet.
        /// </summary>
        private SCMailNewMailRsp _MailNewMailRsp = null;
        [ProtoMember( 39, IsRequired = false, Name = @"MailNewMailRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCMailNewMailRsp MailNewMailRsp
        {
            get { return this._MailNewMailRsp; }
            set { this._MailNewMailRsp = value; }
        }

        // msg

        private SCTaskInfoRsp _taskInfo = null;
        /// <summary>
        /// The task group uses tags 40, 42 and 43. Tag 41 is the role level change near the top of
        /// the class.
        /// </summary>
        [ProtoMember( 40, IsRequired = false, Name = @"taskInfo", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTaskInfoRsp taskInfo
        {
            // Tag 40 gives key 322, bytes 0xC2 0x02.
            get { return this._taskInfo; }
            set { this._taskInfo = value; }
        }

        /// <summary>
        /// Tags 42 and 43 give keys 338 and 346, bytes 0xD2 0x02 and 0xDA 0x02. Change and finish
        /// are separate fields, so one packet may report both.
        /// </summary>
        private SCTaskChangeRsp _taskChange = null;

        [DefaultValue( null )]
        [ProtoMember( 42, IsRequired = false, Name = @"taskChange", DataFormat = DataFormat.Default )]
        public SCTaskChangeRsp taskChange
        {
            get { return this._taskChange; }
            set { this._taskChange = value; }
        }

        private SCTaskFinishRsp _taskFinish = null;

        [DefaultValue( null )]
        [ProtoMember( 43, IsRequired = false, Name = @"taskFinish", DataFormat = DataFormat.Default )]
        public SCTaskFinishRsp taskFinish
        {
            get { return this._taskFinish; }
            set { this._taskFinish = value; }
        }

        /// <summary>
        /// Tag 51 gives key 410, bytes 0x9A 0x03.
        /// </summary>
        private SCChatInfoRsp _chatInfo = null;

        /// <summary>
        /// Chat info is tag 51 although the chat pushes that follow start at 44; the numbers do not
        /// follow the order of the code.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 51, IsRequired = false, Name = @"chatInfo", DataFormat = DataFormat.Default )]
        public SCChatInfoRsp chatInfo
        {
            get { return this._chatInfo; }
            set { this._chatInfo = value; }
        }

        /// <summary>
        /// The chat pushes at tags 44 to 48 each have their own type. A packet carrying world and
        /// private chat together therefore fills two separate properties rather than one list.
        /// </summary>
        private SCChatWorldPush _chatWorld = null;

        [DefaultValue( null )]
        [ProtoMember( 44, IsRequired = false, Name = @"chatWorld", DataFormat = DataFormat.Default )]
        public SCChatWorldPush chatWorld
        {
            get { return this._chatWorld; }
            set { this._chatWorld = value; }
        }

        private SCChatSocialPush _chatSocial = null;

        [DefaultValue( null )]
        [ProtoMember( 45, IsRequired = false, Name = @"chatSocial", DataFormat = DataFormat.Default )]
        public SCChatSocialPush chatSocial
        {
            get { return this._chatSocial; }
            set { this._chatSocial = value; }
        }

        private SCChatTeamPush _chatTeam = null;
        [ProtoMember( 46, IsRequired = false, Name = @"chatTeam", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChatTeamPush chatTeam
        {
            get { return this._chatTeam; }
            set { this._chatTeam = value; }
        }

        private SCChatPrivatePush _chatPrivate = null;

        [DefaultValue( null )]
        [ProtoMember( 47, IsRequired = false, Name = @"chatPrivate", DataFormat = DataFormat.Default )]
        public SCChatPrivatePush chatPrivate
        {
            get { return this._chatPrivate; }
            set { this._chatPrivate = value; }
        }

        /// <summary>
        /// Tag 48 gives key 386, bytes 0x82 0x03.
        /// </summary>
        private SCChatSystemPush _chatSystem = null;
        [ProtoMember( 48, IsRequired = false, Name = @"chatSystem", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChatSystemPush chatSystem
        {
            get { return this._chatSystem; }
            set { this._chatSystem = value; }
        }

        /// <summary>
        /// Tag 302 gives key 2418, bytes 0xF2 0x12.
        /// </summary>
        private SCChatViewPush _chatView = null;
        /// <summary>
        /// The chat view and chat talk pushes use tags 302 and 317, inside the numbers otherwise
        /// used by friends, guild escort and battle messages.
        /// </summary>
        [ProtoMember( 302, IsRequired = false, Name = @"chatView", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChatViewPush chatView
        {
            get { return this._chatView; }
            set { this._chatView = value; }
        }

        /// <summary>
        /// Tag 317 gives key 2538, bytes 0xEA 0x13.
        /// </summary>
        private SCChatTalkPush _chatTalkPush = null;
        [ProtoMember( 317, IsRequired = false, Name = @"chatTalkPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChatTalkPush chatTalkPush
        {
            get { return this._chatTalkPush; }
            set { this._chatTalkPush = value; }
        }


        // shop
        private SCShopInfoRsp _ShopInfoRsp = null;

        /// <summary>
        /// Tag 49 gives key 394, bytes 0x8A 0x03, and ShopPayUpdateRsp at 50 gives 402, bytes 0x92
        /// 0x03.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 49, IsRequired = false, Name = @"ShopInfoRsp", DataFormat = DataFormat.Default )]
        public SCShopInfoRsp ShopInfoRsp
        {
            get { return this._ShopInfoRsp; }
            set { this._ShopInfoRsp = value; }
        }

        private SCShopPayUpdateRsp _ShopPayUpdateRsp = null;
        [ProtoMember( 50, IsRequired = false, Name = @"ShopPayUpdateRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCShopPayUpdateRsp ShopPayUpdateRsp
        {
            get { return this._ShopPayUpdateRsp; }
            set { this._ShopPayUpdateRsp = value; }
        }

        /// <summary>
        /// The property SpecialShopRsp holds an SCSpecialShopInfoRsp. Tag 87 gives key 698, bytes
        /// 0xBA 0x05.
        /// </summary>
        private SCSpecialShopInfoRsp _SpecialShopRsp = null;
        [ProtoMember( 87, IsRequired = false, Name = @"SpecialShopRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSpecialShopInfoRsp SpecialShopRsp
        {
            get { return this._SpecialShopRsp; }
            set { this._SpecialShopRsp = value; }
        }

        //魔器熔炉
        private SCShopRongluRsp _ShopRongluRsp = null;
        /// <summary>
        /// Tag 332 is the shop furnace reply, while the other shop tags are 49, 50 and 87.
        /// </summary>
        [ProtoMember( 332, IsRequired = false, Name = @"ShopRongluRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCShopRongluRsp ShopRongluRsp
        {
            // Tag 332 gives key 2658, bytes 0xE2 0x14.
            get { return this._ShopRongluRsp; }
            set { this._ShopRongluRsp = value; }
        }

        private SCExpeditionDataRsp _expeditionDataRsp = null;
        /// <summary>
        /// The expedition replies use tags 52 to 56, but their order in the file is 52, 56, 53, 54,
        /// 55, then 231 for sweep.
        /// </summary>
        [ProtoMember( 52, IsRequired = false, Name = @"expeditionDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCExpeditionDataRsp expeditionDataRsp
        {
            get { return this._expeditionDataRsp; }
            set { this._expeditionDataRsp = value; }
        }

        /// <summary>
        /// Tag 56 gives key 450, bytes 0xC2 0x03, although it is declared second in its group.
        /// </summary>
        private SCExpeditionOpponentInfoRsp _expeditionOpponentInfoRsp = null;
        [ProtoMember( 56, IsRequired = false, Name = @"expeditionOpponentInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCExpeditionOpponentInfoRsp expeditionOpponentInfoRsp
        {
            get { return this._expeditionOpponentInfoRsp; }
            set { this._expeditionOpponentInfoRsp = value; }
        }

        /// <summary>
        /// Finish, reward and buff refresh at 53, 54 and 55 give keys 426, 434 and 442, all two
        /// bytes ending in 0x03.
        /// </summary>
        private SCExpeditionFinishRsp _expeditionFinishRsp = null;
        [ProtoMember( 53, IsRequired = false, Name = @"expeditionFinishRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCExpeditionFinishRsp expeditionFinishRsp
        {
            get { return this._expeditionFinishRsp; }
            set { this._expeditionFinishRsp = value; }
        }

        private SCExpeditionGetRewardRsp _expeditionGetRewardRsp = null;
        [ProtoMember( 54, IsRequired = false, Name = @"expeditionGetRewardRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCExpeditionGetRewardRsp expeditionGetRewardRsp
        {
            get { return this._expeditionGetRewardRsp; }
            set { this._expeditionGetRewardRsp = value; }
        }

        private SCExpeditionRefreshBuffRsp _expeditionRefreshBuffRsp = null;
        [ProtoMember( 55, IsRequired = false, Name = @"expeditionRefreshBuffRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCExpeditionRefreshBuffRsp expeditionRefreshBuffRsp
        {
            get { return this._expeditionRefreshBuffRsp; }
            set { this._expeditionRefreshBuffRsp = value; }
        }
        /// <summary>
        /// Tag 231 gives key 1850, bytes 0xBA 0x0E.
        /// </summary>
        private SCExpeditionSweepRsp _expeditionSweepRsp = null;
        [ProtoMember( 231, IsRequired = false, Name = @"expeditionSweepRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCExpeditionSweepRsp expeditionSweepRsp
        {
            get { return this._expeditionSweepRsp; }
            set { this._expeditionSweepRsp = value; }
        }


        // avatar
        private SCAvatarGetRsp _avatarGetRsp = null;

        /// <summary>
        /// Tag 61 gives key 490, bytes 0xEA 0x03.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 61, IsRequired = false, Name = @"avatarGetRsp", DataFormat = DataFormat.Default )]
        public SCAvatarGetRsp avatarGetRsp
        {
            get { return this._avatarGetRsp; }
            set { this._avatarGetRsp = value; }
        }
        // avatarBuy
        private SCAvatarBuyRsp _avatarBuyRsp = null;
        /// <summary>
        /// Tag 292 gives key 2338, bytes 0xA2 0x12.
        /// </summary>
        [ProtoMember( 292, IsRequired = false, Name = @"avatarBuyRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCAvatarBuyRsp avatarBuyRsp
        {
            get { return this._avatarBuyRsp; }
            set { this._avatarBuyRsp = value; }
        }

        //fashion
        private SCAvatarStrengthRsp _avatarStrengthRsp = null;

        /// <summary>
        /// Tag 248 belongs to the avatar group and lies between equipment tags 246 and 249.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 248, IsRequired = false, Name = @"avatarStrengthRsp", DataFormat = DataFormat.Default )]
        public SCAvatarStrengthRsp avatarStrengthRsp
        {
            get { return this._avatarStrengthRsp; }
            set { this._avatarStrengthRsp = value; }
        }

        private SCAvatarStarupRsp _avatarStarupRsp = null;
        /// <summary>
        /// Tags 999 and 997 stand apart from every other avatar tag. Like any tag they only need to
        /// be unique in this class and match the server.
        /// </summary>
        [ProtoMember( 999, IsRequired = false, Name = @"avatarStarupRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCAvatarStarupRsp avatarStarupRsp
        {
            // Tag 999 gives key 7994, bytes 0xBA 0x3E. That is still two bytes, because any key
            // below 16384, and so any tag up to 2047, fits in two varint bytes.
            get { return this._avatarStarupRsp; }
            set { this._avatarStarupRsp = value; }
        }
        //avatarNotifyget
        private SCAvatarNotifygetRsp _avatarNotifygetRsp = null;

        /// <summary>
        /// Tag 253 gives key 2026, bytes 0xEA 0x0F.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 253, IsRequired = false, Name = @"avatarNotifygetRsp", DataFormat = DataFormat.Default )]
        public SCAvatarNotifygetRsp avatarNotifygetRsp
        {
            get { return this._avatarNotifygetRsp; }
            set { this._avatarNotifygetRsp = value; }
        }

        //avatarRepeatget
        private SCAvatarRepeatgetRsp _avatarRepeatgetRsp = null;
        /// <summary>
        /// Tag 997 gives key 7978, bytes 0xAA 0x3E.
        /// </summary>
        [ProtoMember( 997, IsRequired = false, Name = @"avatarRepeatgetRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCAvatarRepeatgetRsp avatarRepeatgetRsp
        {
            get { return this._avatarRepeatgetRsp; }
            set { this._avatarRepeatgetRsp = value; }
        }


        // clientLua
        private SCClientLuaRsp _clientLuaRsp = null;
        /// <summary>
        /// Tag 62 is the client lua reply, between the avatar get tag 61 and the notice info tag
        /// 63.
        /// </summary>
        [ProtoMember( 62, IsRequired = false, Name = @"clientLuaRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCClientLuaRsp clientLuaRsp
        {
            // Tag 62 gives key 498, bytes 0xF2 0x03.
            get { return this._clientLuaRsp; }
            set { this._clientLuaRsp = value; }
        }

        // redEnvelopeGrab
        private SCRedEnvelopeGrabRsp _redEnvelopeGrabRsp = null;
        /// <summary>
        /// The red envelope grab reply is tag 65 and the data reply is 66, so grab is numbered
        /// before data.
        /// </summary>
        [ProtoMember( 65, IsRequired = false, Name = @"redEnvelopeGrabRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCRedEnvelopeGrabRsp redEnvelopeGrabRsp
        {
            // Tag 65 gives key 522, bytes 0x8A 0x04, and the data reply at 66 gives 530, bytes
            // 0x92 0x04. A grab reply and a data reply are separate fields, so both may arrive in
            // one envelope.
            get { return this._redEnvelopeGrabRsp; }
            set { this._redEnvelopeGrabRsp = value; }
        }

        // redEnvelopeData
        private SCRedEnvelopeDataRsp _redEnvelopeDataRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 66, IsRequired = false, Name = @"redEnvelopeDataRsp", DataFormat = DataFormat.Default )]
        public SCRedEnvelopeDataRsp redEnvelopeDataRsp
        {
            get { return this._redEnvelopeDataRsp; }
            set { this._redEnvelopeDataRsp = value; }
        }

        // noticeinfo
        private SCNoticeInfo _noticeInfo = null;

        /// <summary>
        /// Tag 63 gives key 506, bytes 0xFA 0x03.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 63, IsRequired = false, Name = @"noticeInfo", DataFormat = DataFormat.Default )]
        public SCNoticeInfo noticeInfo
        {
            get { return this._noticeInfo; }
            set { this._noticeInfo = value; }
        }

        /// <summary>
        /// Tag 64 gives key 514, bytes 0x82 0x04. The type is a push even though the property is
        /// just noticeVersion.
        /// </summary>
        private SCNoticeVersionPush _noticeVersion = null;

        [DefaultValue( null )]
        [ProtoMember( 64, IsRequired = false, Name = @"noticeVersion", DataFormat = DataFormat.Default )]
        public SCNoticeVersionPush noticeVersion
        {
            get { return this._noticeVersion; }
            set { this._noticeVersion = value; }
        }
        private SCActivityViewEnter _viewEnterRsp = null;
        /// <summary>
        /// The view enter, leave and move messages use tags 68 to 70, status uses 114 and the count
        /// uses 377.
        /// </summary>
        [ProtoMember( 68, IsRequired = false, Name = @"viewEnterRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCActivityViewEnter viewEnterRsp
        {
            // The view properties end in Rsp while their types do not; viewEnterRsp holds an
            // SCActivityViewEnter. Tag 68 gives key 546, bytes 0xA2 0x04.
            get { return this._viewEnterRsp; }
            set { this._viewEnterRsp = value; }
        }
        private SCActivityViewLeave _viewLeaveRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 69, IsRequired = false, Name = @"viewLeaveRsp", DataFormat = DataFormat.Default )]
        public SCActivityViewLeave viewLeaveRsp
        {
            get { return this._viewLeaveRsp; }
            set { this._viewLeaveRsp = value; }
        }
        private SCActivityViewMove _viewMoveRsp = null;
        [ProtoMember( 70, IsRequired = false, Name = @"viewMoveRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCActivityViewMove viewMoveRsp
        {
            get { return this._viewMoveRsp; }
            set { this._viewMoveRsp = value; }
        }
        private SCActivityViewStatus _viewStatusRsp = null;
        [ProtoMember( 114, IsRequired = false, Name = @"viewStatusRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCActivityViewStatus viewStatusRsp
        {
            get { return this._viewStatusRsp; }
            set { this._viewStatusRsp = value; }
        }
        /// <summary>
        /// Tag 71 is the view enter notify, numbered right after move at 70. It gives key 570,
        /// bytes 0xBA 0x04.
        /// </summary>
        private SCActivityViewEnterNotify _viewEnterNotifyRsp = null;
        [ProtoMember( 71, IsRequired = false, Name = @"viewEnterNotifyRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCActivityViewEnterNotify viewEnterNotifyRsp
        {
            get { return this._viewEnterNotifyRsp; }
            set { this._viewEnterNotifyRsp = value; }
        }
        /// <summary>
        /// Tag 377 gives key 3018, bytes 0xCA 0x17.
        /// </summary>
        private SCActivityViewNum _viewNumRsp = null;
        [ProtoMember( 377, IsRequired = false, Name = @"viewNumRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCActivityViewNum viewNumRsp
        {
            get { return this._viewNumRsp; }
            set { this._viewNumRsp = value; }
        }

        // friends
        private SCFriendsInfo _friendsInfo = null;

        /// <summary>
        /// The friends group starts at tag 72 and continues at 81, 227, 284, 303 and 326.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 72, IsRequired = false, Name = @"friendsInfo", DataFormat = DataFormat.Default )]
        public SCFriendsInfo friendsInfo
        {
            // Tag 72 gives key 578, bytes 0xC2 0x04.
            get { return this._friendsInfo; }
            set { this._friendsInfo = value; }
        }

        private SCFriendsInvite _friendsInvite = null;
        [ProtoMember( 73, IsRequired = false, Name = @"friendsInvite", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCFriendsInvite friendsInvite
        {
            get { return this._friendsInvite; }
            set { this._friendsInvite = value; }
        }

        private SCFriendsAdd _friendsAdd = null;
        [ProtoMember( 74, IsRequired = false, Name = @"friendsAdd", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCFriendsAdd friendsAdd
        {
            get { return this._friendsAdd; }
            set { this._friendsAdd = value; }
        }

        /// <summary>
        /// A search result at tag 75 and a random list at tag 81 both decode to SCFriendsSearch.
        /// When both are read they are two separate instances, while one object assigned to both
        /// properties is written twice.
        /// </summary>
        private SCFriendsSearch _friendsSearch = null;

        [DefaultValue( null )]
        [ProtoMember( 75, IsRequired = false, Name = @"friendsSearch", DataFormat = DataFormat.Default )]
        public SCFriendsSearch friendsSearch
        {
            get { return this._friendsSearch; }
            set { this._friendsSearch = value; }
        }

        /// <summary>
        /// Tag 76 gives key 610, bytes 0xE2 0x04.
        /// </summary>
        private SCFriendsDeleted _friendsDeleted = null;
        [ProtoMember( 76, IsRequired = false, Name = @"friendsDeleted", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCFriendsDeleted friendsDeleted
        {
            get { return this._friendsDeleted; }
            set { this._friendsDeleted = value; }
        }

        /// <summary>
        /// friendsRandom reuses the SCFriendsSearch type under its own tag 81. Both fields decode
        /// to the same class, so only the tag tells a random list apart from a search result.
        /// </summary>
        private SCFriendsSearch _friendsRandom = null;
        [ProtoMember( 81, IsRequired = false, Name = @"friendsRandom", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCFriendsSearch friendsRandom
        {
            get { return this._friendsRandom; }
            set { this._friendsRandom = value; }
        }


        /// <summary>
        /// Tag 227 falls between the change code reply at 226 and the tworld loading timeout at
        /// 228.
        /// </summary>
        private SCFriendsOnlines _friendsOnlines = null;
        /// <summary>
        /// Tag 227 gives key 1818, bytes 0x9A 0x0E.
        /// </summary>
        [ProtoMember( 227, IsRequired = false, Name = @"friendsOnlines", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCFriendsOnlines friendsOnlines
        {
            get { return this._friendsOnlines; }
            set { this._friendsOnlines = value; }
        }


        /// <summary>
        /// Tag 284 gives key 2274, bytes 0xE2 0x11.
        /// </summary>
        private SCFriendsAttrPush _friendsAttrPush = null;
        [ProtoMember( 284, IsRequired = false, Name = @"friendsAttrPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCFriendsAttrPush friendsAttrPush
        {
            get { return this._friendsAttrPush; }
            set { this._friendsAttrPush = value; }
        }

        /// <summary>
        /// Tag 303 gives key 2426, bytes 0xFA 0x12.
        /// </summary>
        private SCFriendsBlacked _friendsBlacked = null;
        [ProtoMember( 303, IsRequired = false, Name = @"friendsBlacked", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCFriendsBlacked friendsBlacked
        {
            get { return this._friendsBlacked; }
            set { this._friendsBlacked = value; }
        }

        /// <summary>
        /// Tag 326 gives key 2610, bytes 0xB2 0x14. An online push and the online list at 227 are
        /// separate fields, so both may be set on one body.
        /// </summary>
        private SCFriendsOnlinePush _friendsOnlinePush = null;
        [ProtoMember( 326, IsRequired = false, Name = @"friendsOnlinePush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCFriendsOnlinePush friendsOnlinePush
        {
            get { return this._friendsOnlinePush; }
            set { this._friendsOnlinePush = value; }
        }
        /// <summary>
        /// The fetter info reply is tag 79, just before the client store reply at 80.
        /// </summary>
        private SCFetterInfoRsp _fetterinfoRsp = null;

        /// <summary>
        /// Tag 79 gives key 634, bytes 0xFA 0x04.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 79, IsRequired = false, Name = @"fetterinfoRsp", DataFormat = DataFormat.Default )]
        public SCFetterInfoRsp fetterinfoRsp
        {
            get { return this._fetterinfoRsp; }
            set { this._fetterinfoRsp = value; }
        }

        // Client Store
        private SCClientStoreGetRsp _clientstoreGetRsp = null;

        /// <summary>
        /// Tag 80 gives key 642, bytes 0x82 0x05.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 80, IsRequired = false, Name = @"clientstoreGetRsp", DataFormat = DataFormat.Default )]
        public SCClientStoreGetRsp clientstoreGetRsp
        {
            get { return this._clientstoreGetRsp; }
            set { this._clientstoreGetRsp = value; }
        }
        /// <summary>
        /// Tag 135 gives key 1082, bytes 0xBA 0x08.
        /// </summary>
        private SCClientPlayerStoreGetRsp _clientPlayerStoreGetRsp = null;
        /// <summary>
        /// Tag 135 is the player store reply; the general client store reply above is tag 80.
        /// </summary>
        [ProtoMember( 135, IsRequired = false, Name = @"clientPlayerStoreGetRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCClientPlayerStoreGetRsp clientPlayerStoreGetRsp
        {
            get { return this._clientPlayerStoreGetRsp; }
            set { this._clientPlayerStoreGetRsp = value; }
        }

        private SCGuildListRsp _guildListRsp = null;
        /// <summary>
        /// The guild list reply starts the guild group at tag 88, and tag 89 is not used in this
        /// class.
        /// </summary>
        [ProtoMember( 88, IsRequired = false, Name = @"guildListRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildListRsp guildListRsp
        {
            // Tag 88 gives key 706, bytes 0xC2 0x05.
            get { return this._guildListRsp; }
            set { this._guildListRsp = value; }
        }

        /// <summary>
        /// The guild apply through applicants members use tags 90 to 96 in order. Tag 90 gives key
        /// 722, bytes 0xD2 0x05.
        /// </summary>
        private SCGuildApplyRsp _guildApplyRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 90, IsRequired = false, Name = @"guildApplyRsp", DataFormat = DataFormat.Default )]
        public SCGuildApplyRsp guildApplyRsp
        {
            get { return this._guildApplyRsp; }
            set { this._guildApplyRsp = value; }
        }

        private SCGuildPreviewRsp _guildPreviewRsp = null;
        [ProtoMember( 91, IsRequired = false, Name = @"guildPreviewRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildPreviewRsp guildPreviewRsp
        {
            get { return this._guildPreviewRsp; }
            set { this._guildPreviewRsp = value; }
        }

        private SCGuildSearchRsp _guildSearchRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 92, IsRequired = false, Name = @"guildSearchRsp", DataFormat = DataFormat.Default )]
        public SCGuildSearchRsp guildSearchRsp
        {
            get { return this._guildSearchRsp; }
            set { this._guildSearchRsp = value; }
        }

        private SCGuildOneKeyAddRsp _guildOneKeyAddRsp = null;
        [ProtoMember( 93, IsRequired = false, Name = @"guildOneKeyAddRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildOneKeyAddRsp guildOneKeyAddRsp
        {
            get { return this._guildOneKeyAddRsp; }
            set { this._guildOneKeyAddRsp = value; }
        }

        /// <summary>
        /// Tag 94 gives key 754, bytes 0xF2 0x05.
        /// </summary>
        private SCGuildInfoRsp _guildInfoRsp = null;
        [ProtoMember( 94, IsRequired = false, Name = @"guildInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildInfoRsp guildInfoRsp
        {
            get { return this._guildInfoRsp; }
            set { this._guildInfoRsp = value; }
        }

        private SCGuildMembersRsp _guildMembersRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 95, IsRequired = false, Name = @"guildMembersRsp", DataFormat = DataFormat.Default )]
        public SCGuildMembersRsp guildMembersRsp
        {
            get { return this._guildMembersRsp; }
            set { this._guildMembersRsp = value; }
        }

        private SCGuildApplicantsRsp _guildApplicantsRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 96, IsRequired = false, Name = @"guildApplicantsRsp", DataFormat = DataFormat.Default )]
        public SCGuildApplicantsRsp guildApplicantsRsp
        {
            get { return this._guildApplicantsRsp; }
            set { this._guildApplicantsRsp = value; }
        }

        /// <summary>
        /// Tag 107 gives key 858, bytes 0xDA 0x06.
        /// </summary>
        private SCGuildReadLogRsp _guildReadLogRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 107, IsRequired = false, Name = @"guildReadLogRsp", DataFormat = DataFormat.Default )]
        public SCGuildReadLogRsp guildReadLogRsp
        {
            get { return this._guildReadLogRsp; }
            set { this._guildReadLogRsp = value; }
        }
        private SCGuildMineInfoRsp _guildMineInfoRsp = null;
        /// <summary>
        /// Tag 108 is the guild mine info reply, separate from the guild mine data tags 158 to 160
        /// further down.
        /// </summary>
        [ProtoMember( 108, IsRequired = false, Name = @"guildMineInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildMineInfoRsp guildMineInfoRsp
        {
            get { return this._guildMineInfoRsp; }
            set { this._guildMineInfoRsp = value; }
        }
        private SCGuildRecuritPush _guildRecuritPush = null;
        /// <summary>
        /// Tag 132 is the guild recruit push, numbered after the guild pushes 119 and 122 to 131
        /// even though it appears before them in the file.
        /// </summary>
        [ProtoMember( 132, IsRequired = false, Name = @"guildRecuritPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildRecuritPush guildRecuritPush
        {
            get { return this._guildRecuritPush; }
            set { this._guildRecuritPush = value; }
        }

        /// <summary>
        /// Tag 119 gives key 954, bytes 0xBA 0x07.
        /// </summary>
        private SCGuildNewerPush _guildNewerPush = null;
        [ProtoMember( 119, IsRequired = false, Name = @"guildNewerPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildNewerPush guildNewerPush
        {
            get { return this._guildNewerPush; }
            set { this._guildNewerPush = value; }
        }

        /// <summary>
        /// Tags 122 to 131 run in file order from audit to log, with keys 978 to 1050. Tag 122
        /// gives 978, bytes 0xD2 0x07.
        /// </summary>
        private SCGuildAuditPush _guildAuditPush = null;

        [DefaultValue( null )]
        [ProtoMember( 122, IsRequired = false, Name = @"guildAuditPush", DataFormat = DataFormat.Default )]
        public SCGuildAuditPush guildAuditPush
        {
            get { return this._guildAuditPush; }
            set { this._guildAuditPush = value; }
        }
        private SCGuildQuitPush _guildQuitPush = null;
        [ProtoMember( 123, IsRequired = false, Name = @"guildQuitPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildQuitPush guildQuitPush
        {
            get { return this._guildQuitPush; }
            set { this._guildQuitPush = value; }
        }

        private SCGuildNoticePush _guildNoticePush = null;

        [DefaultValue( null )]
        [ProtoMember( 124, IsRequired = false, Name = @"guildNoticePush", DataFormat = DataFormat.Default )]
        public SCGuildNoticePush guildNoticePush
        {
            get { return this._guildNoticePush; }
            set { this._guildNoticePush = value; }
        }

        /// <summary>
        /// The kicked push at 125 and the quit push at 123 are distinct members, so both can be
        /// non-null together.
        /// </summary>
        private SCGuildKickedPush _guildKickedPush = null;

        [DefaultValue( null )]
        [ProtoMember( 125, IsRequired = false, Name = @"guildKickedPush", DataFormat = DataFormat.Default )]
        public SCGuildKickedPush guildKickedPush
        {
            get { return this._guildKickedPush; }
            set { this._guildKickedPush = value; }
        }

        private SCGuildTransferPush _guildTransferPush = null;

        [DefaultValue( null )]
        [ProtoMember( 126, IsRequired = false, Name = @"guildTransferPush", DataFormat = DataFormat.Default )]
        public SCGuildTransferPush guildTransferPush
        {
            get { return this._guildTransferPush; }
            set { this._guildTransferPush = value; }
        }

        private SCGuildAttributePush _guildAttributePush = null;
        [ProtoMember( 127, IsRequired = false, Name = @"guildAttributePush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildAttributePush guildAttributePush
        {
            get { return this._guildAttributePush; }
            set { this._guildAttributePush = value; }
        }

        private SCGuildLevelPush _guildLevelPush = null;

        [DefaultValue( null )]
        [ProtoMember( 128, IsRequired = false, Name = @"guildLevelPush", DataFormat = DataFormat.Default )]
        public SCGuildLevelPush guildLevelPush
        {
            get { return this._guildLevelPush; }
            set { this._guildLevelPush = value; }
        }

        private SCGuildApplicantPush _guildApplicantPush = null;

        [DefaultValue( null )]
        [ProtoMember( 129, IsRequired = false, Name = @"guildApplicantPush", DataFormat = DataFormat.Default )]
        public SCGuildApplicantPush guildApplicantPush
        {
            get { return this._guildApplicantPush; }
            set { this._guildApplicantPush = value; }
        }

        /// <summary>
        /// The property guildApplicantDeleted holds an SCGuildApplicantDeleted, which has no Push
        /// suffix unlike the members around it.
        /// </summary>
        private SCGuildApplicantDeleted _guildApplicantDeleted = null;

        [DefaultValue( null )]
        [ProtoMember( 130, IsRequired = false, Name = @"guildApplicantDeleted", DataFormat = DataFormat.Default )]
        public SCGuildApplicantDeleted guildApplicantDeleted
        {
            get { return this._guildApplicantDeleted; }
            set { this._guildApplicantDeleted = value; }
        }
        /// <summary>
        /// Tag 131 gives key 1050, bytes 0x9A 0x08.
        /// </summary>
        private SCGuildLogPush _guildLogPush = null;
        [ProtoMember( 131, IsRequired = false, Name = @"guildLogPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildLogPush guildLogPush
        {
            get { return this._guildLogPush; }
            set { this._guildLogPush = value; }
        }

        /// <summary>
        /// Tag 140 gives key 1122, bytes 0xE2 0x08.
        /// </summary>
        private SCGuildApplyInfoRsp _guildApplyInfoRsp = null;
        [ProtoMember( 140, IsRequired = false, Name = @"guildApplyInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildApplyInfoRsp guildApplyInfoRsp
        {
            get { return this._guildApplyInfoRsp; }
            set { this._guildApplyInfoRsp = value; }
        }
        private SCGuildAddexpvalidRsp _guildAddexpvalidRsp = null;
        /// <summary>
        /// The add-exp reply is tag 279 and its push is tag 281. Tag 280 between them is the gwar
        /// GM time.
        /// </summary>
        [ProtoMember( 279, IsRequired = false, Name = @"guildAddexpvalidRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildAddexpvalidRsp guildAddexpvalidRsp
        {
            get { return this._guildAddexpvalidRsp; }
            set { this._guildAddexpvalidRsp = value; }
        }
        /// <summary>
        /// Tag 281 gives key 2250, bytes 0xCA 0x11. Both the property name and its type end in
        /// PushRsp.
        /// </summary>
        private SCGuildAddexpvalidPushRsp _guildAddexpvalidPushRsp = null;
        [ProtoMember( 281, IsRequired = false, Name = @"guildAddexpvalidPushRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildAddexpvalidPushRsp guildAddexpvalidPushRsp
        {
            get { return this._guildAddexpvalidPushRsp; }
            set { this._guildAddexpvalidPushRsp = value; }
        }
        private SCGuildRenamePushRsp _guildRenamePushRsp = null;
        /// <summary>
        /// Tag 288 is the guild rename push, next to the guild escort online data tag 287.
        /// </summary>
        [ProtoMember( 288, IsRequired = false, Name = @"guildRenamePushRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildRenamePushRsp guildRenamePushRsp
        {
            // Tag 288 gives key 2306, bytes 0x82 0x12.
            get { return this._guildRenamePushRsp; }
            set { this._guildRenamePushRsp = value; }
        }
        // guild fish
        private SCFishDataRsp _fishDataRsp = null;

        /// <summary>
        /// The guild fish group uses tags 109 to 111, then 133 for reward and 320 for sweep.
        /// </summary>
        [DefaultValue( null )]
        [ProtoMember( 109, IsRequired = false, Name = @"fishDataRsp", DataFormat = DataFormat.Default )]
        public SCFishDataRsp fishDataRsp
        {
            // Tag 109 gives key 874, bytes 0xEA 0x06.
            get { return this._fishDataRsp; }
            set { this._fishDataRsp = value; }
        }

        private SCFishFinishRsp _fishFinishRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 110, IsRequired = false, Name = @"fishFinishRsp", DataFormat = DataFormat.Default )]
        public SCFishFinishRsp fishFinishRsp
        {
            get { return this._fishFinishRsp; }
            set { this._fishFinishRsp = value; }
        }

        /// <summary>
        /// The property name ends in Rsp but its type is SCFishRefreshtarget. Go by the type when
        /// handling this field.
        /// </summary>
        private SCFishRefreshtarget _fishRefreshtargetRsp = null;
        [ProtoMember( 111, IsRequired = false, Name = @"fishRefreshtargetRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCFishRefreshtarget fishRefreshtargetRsp
        {
            get { return this._fishRefreshtargetRsp; }
            set { this._fishRefreshtargetRsp = value; }
        }
        /// <summary>
        /// Tag 133 gives key 1066, bytes 0xAA 0x08.
        /// </summary>
        private SCFishGetrewardRsp _fishGetrewardRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 133, IsRequired = false, Name = @"fishGetrewardRsp", DataFormat = DataFormat.Default )]
        public SCFishGetrewardRsp fishGetrewardRsp
        {
            get { return this._fishGetrewardRsp; }
            set { this._fishGetrewardRsp = value; }
        }
        /// <summary>
        /// Tag 320 gives key 2562, bytes 0x82 0x14.
        /// </summary>
        private SCFishSweepRsp _fishSweepRsp = null;
        [ProtoMember( 320, IsRequired = false, Name = @"fishSweepRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCFishSweepRsp fishSweepRsp
        {
            get { return this._fishSweepRsp; }
            set { this._fishSweepRsp = value; }
        }

        // artifact
        private SCArtifactInfoRsp _artifactInfoRsp = null;
        /// <summary>
        /// The artifact info and refining replies take tags 112 and 113, just before view status at
        /// 114.
        /// </summary>
        [ProtoMember( 112, IsRequired = false, Name = @"artifactInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCArtifactInfoRsp artifactInfoRsp
        {
            // Tag 112 gives key 898, bytes 0x82 0x07, and the refining reply at 113 gives 906,
            // bytes 0x8A 0x07.
            get { return this._artifactInfoRsp; }
            set { this._artifactInfoRsp = value; }
        }

        private SCArtifactRefiningRsp _artifactRefiningRsp = null;
        [ProtoMember( 113, IsRequired = false, Name = @"artifactRefiningRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCArtifactRefiningRsp artifactRefiningRsp
        {
            get { return this._artifactRefiningRsp; }
            set { this._artifactRefiningRsp = value; }
        }


        //wheel
        private SCWheelwarDataRsp _wheelwarDataRsp = null;
        /// <summary>
        /// The wheel war group uses tags 116, 118, 134 and 136. Tag 117 is not used in this class.
        /// </summary>
        [ProtoMember( 116, IsRequired = false, Name = @"wheelwarDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCWheelwarDataRsp wheelwarDataRsp
        {
            // Tag 116 gives key 930, bytes 0xA2 0x07.
            get { return this._wheelwarDataRsp; }
            set { this._wheelwarDataRsp = value; }
        }
        /// <summary>
        /// The property name ends in Rsp while its type SCWheelwarGetreward does not.
        /// </summary>
        private SCWheelwarGetreward _wheelwarGetrewardRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 118, IsRequired = false, Name = @"wheelwarGetrewardRsp", DataFormat = DataFormat.Default )]
        public SCWheelwarGetreward wheelwarGetrewardRsp
        {
            get { return this._wheelwarGetrewardRsp; }
            set { this._wheelwarGetrewardRsp = value; }
        }
        /// <summary>
        /// Tag 134 gives key 1074, bytes 0xB2 0x08.
        /// </summary>
        private SCWheelwarGetbuffRsp _wheelwarGetbuffRsp = null;
        [ProtoMember( 134, IsRequired = false, Name = @"wheelwarGetbuffRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCWheelwarGetbuffRsp wheelwarGetbuffRsp
        {
            get { return this._wheelwarGetbuffRsp; }
            set { this._wheelwarGetbuffRsp = value; }
        }
        private SCWheelwarFinishRsp _wheelwarFinishRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 136, IsRequired = false, Name = @"wheelwarFinishRsp", DataFormat = DataFormat.Default )]
        public SCWheelwarFinishRsp wheelwarFinishRsp
        {
            get { return this._wheelwarFinishRsp; }
            set { this._wheelwarFinishRsp = value; }
        }

        //worldboss
        private SCWorldBossInfoRsp _worldbossInfoRsp = null;
        /// <summary>
        /// The world boss group uses tags 137 to 139, 141, 149 and 154. Tag 140 between them is the
        /// guild apply info reply.
        /// </summary>
        [ProtoMember( 137, IsRequired = false, Name = @"worldbossInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCWorldBossInfoRsp worldbossInfoRsp
        {
            // Tag 137 gives key 1098, bytes 0xCA 0x08.
            get { return this._worldbossInfoRsp; }
            set { this._worldbossInfoRsp = value; }
        }

        /// <summary>
        /// The property uses Hpsyn while its type uses HPsyn. Only the type's spelling matters when
        /// the class is named in code.
        /// </summary>
        private SCWorldBossHPsynRsp _worldbossHpsynRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 138, IsRequired = false, Name = @"worldbossHpsynRsp", DataFormat = DataFormat.Default )]
        public SCWorldBossHPsynRsp worldbossHpsynRsp
        {
            get { return this._worldbossHpsynRsp; }
            set { this._worldbossHpsynRsp = value; }
        }

        private SCWorldBossRankRsp _worldbossrankRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 139, IsRequired = false, Name = @"worldbossrankRsp", DataFormat = DataFormat.Default )]
        public SCWorldBossRankRsp worldbossrankRsp
        {
            get { return this._worldbossrankRsp; }
            set { this._worldbossrankRsp = value; }
        }
        /// <summary>
        /// Tag 149 gives key 1194, bytes 0xAA 0x09.
        /// </summary>
        private SCWorldBossTopRankRsp _worldbosstoprankRsp = null;
        [ProtoMember( 149, IsRequired = false, Name = @"worldbosstoprankRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCWorldBossTopRankRsp worldbosstoprankRsp
        {
            get { return this._worldbosstoprankRsp; }
            set { this._worldbosstoprankRsp = value; }
        }

        /// <summary>
        /// The end reply at 141 is declared after the top rank reply at 149. Tag 141 gives key
        /// 1130, bytes 0xEA 0x08.
        /// </summary>
        private SCWorldBossEndRsp _worldbossEndRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 141, IsRequired = false, Name = @"worldbossEndRsp", DataFormat = DataFormat.Default )]
        public SCWorldBossEndRsp worldbossEndRsp
        {
            get { return this._worldbossEndRsp; }
            set { this._worldbossEndRsp = value; }
        }

        /// <summary>
        /// Tag 154 gives key 1234, bytes 0xD2 0x09.
        /// </summary>
        private SCWorldBossStartRsp _worldbossStartRsp = null;
        [ProtoMember( 154, IsRequired = false, Name = @"worldbossStartRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCWorldBossStartRsp worldbossStartRsp
        {
            get { return this._worldbossStartRsp; }
            set { this._worldbossStartRsp = value; }
        }

        //dice
        private SCGuildDiceDataRsp _guildDiceDataRsp = null;
        /// <summary>
        /// The guild dice group uses tags 142 to 144 and then 232.
        /// </summary>
        [ProtoMember( 142, IsRequired = false, Name = @"guildDiceDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildDiceDataRsp guildDiceDataRsp
        {
            // Tag 142 gives key 1138, bytes 0xF2 0x08.
            get { return this._guildDiceDataRsp; }
            set { this._guildDiceDataRsp = value; }
        }

        private SCGuildDiceStartRsp _guildDiceStartRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 143, IsRequired = false, Name = @"guildDiceStartRsp", DataFormat = DataFormat.Default )]
        public SCGuildDiceStartRsp guildDiceStartRsp
        {
            get { return this._guildDiceStartRsp; }
            set { this._guildDiceStartRsp = value; }
        }

        private SCGuildDicelevelchangeRsp _guildDicelevelchangeRsp = null;
        [ProtoMember( 144, IsRequired = false, Name = @"guildDicelevelchangeRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildDicelevelchangeRsp guildDicelevelchangeRsp
        {
            get { return this._guildDicelevelchangeRsp; }
            set { this._guildDicelevelchangeRsp = value; }
        }
        /// <summary>
        /// Tag 232 gives key 1858, bytes 0xC2 0x0E. The dice reward reply, guildDiceRewardRsp,
        /// belongs with these members but is declared in the other partial declaration of
        /// SCPackageBody under tag 13009.
        /// </summary>
        private SCGuildDiceGifttimesRsp _guildDiceGifttimesRsp = null;
        [ProtoMember( 232, IsRequired = false, Name = @"guildDiceGifttimesRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildDiceGifttimesRsp guildDiceGifttimesRsp
        {
            get { return this._guildDiceGifttimesRsp; }
            set { this._guildDiceGifttimesRsp = value; }
        }

        //guildpworld
        private SCGuildPworldDataRsp _guildPworldDataRsp = null;
        /// <summary>
        /// The guild pworld group uses tags 145 to 148 and 150 to 153, then 156. The order in the
        /// file differs from the order of the tags.
        /// </summary>
        [ProtoMember( 145, IsRequired = false, Name = @"guildPworldDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildPworldDataRsp guildPworldDataRsp
        {
            // Tag 145 gives key 1162, bytes 0x8A 0x09.
            get { return this._guildPworldDataRsp; }
            set { this._guildPworldDataRsp = value; }
        }

        private SCGuildPworldFinishRsp _guildPworldFinishRsp = null;
        [ProtoMember( 146, IsRequired = false, Name = @"guildPworldFinishRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildPworldFinishRsp guildPworldFinishRsp
        {
            get { return this._guildPworldFinishRsp; }
            set { this._guildPworldFinishRsp = value; }
        }

        private SCGuildPworldRankRsp _guildPworldRankRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 147, IsRequired = false, Name = @"guildPworldRankRsp", DataFormat = DataFormat.Default )]
        public SCGuildPworldRankRsp guildPworldRankRsp
        {
            get { return this._guildPworldRankRsp; }
            set { this._guildPworldRankRsp = value; }
        }

        /// <summary>
        /// Tag 148 gives key 1186, bytes 0xA2 0x09.
        /// </summary>
        private SCGuildPworldSchedulePushRsp _guildPworldSchedulePushRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 148, IsRequired = false, Name = @"guildPworldSchedulePushRsp", DataFormat = DataFormat.Default )]
        public SCGuildPworldSchedulePushRsp guildPworldSchedulePushRsp
        {
            get { return this._guildPworldSchedulePushRsp; }
            set { this._guildPworldSchedulePushRsp = value; }
        }
        /// <summary>
        /// The reset-city push at 152 is declared before the open-city reply at 151.
        /// </summary>
        private SCGuildPworldResetcityPushRsp _guildPworldResetcityPushRsp = null;
        [ProtoMember( 152, IsRequired = false, Name = @"guildPworldResetcityPushRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildPworldResetcityPushRsp guildPworldResetcityPushRsp
        {
            get { return this._guildPworldResetcityPushRsp; }
            set { this._guildPworldResetcityPushRsp = value; }
        }

        private SCGuildPworldOpencityRsp _guildPworldOpencityRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 151, IsRequired = false, Name = @"guildPworldOpencityRsp", DataFormat = DataFormat.Default )]
        public SCGuildPworldOpencityRsp guildPworldOpencityRsp
        {
            get { return this._guildPworldOpencityRsp; }
            set { this._guildPworldOpencityRsp = value; }
        }
        private SCGuildPworldStartPushRsp _guildPworldStartPushRsp = null;
        [ProtoMember( 153, IsRequired = false, Name = @"guildPworldStartPushRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildPworldStartPushRsp guildPworldStartPushRsp
        {
            get { return this._guildPworldStartPushRsp; }
            set { this._guildPworldStartPushRsp = value; }
        }
        /// <summary>
        /// Tag 156 gives key 1250, bytes 0xE2 0x09.
        /// </summary>
        private SCGuildPworldStartRsp _guildPworldStartRsp = null;
        [ProtoMember( 156, IsRequired = false, Name = @"guildPworldStartRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildPworldStartRsp guildPworldStartRsp
        {
            get { return this._guildPworldStartRsp; }
            set { this._guildPworldStartRsp = value; }
        }
        /// <summary>
        /// Tag 150 gives key 1202, bytes 0xB2 0x09. It is declared last in this group although its
        /// number sits between 149 and 151.
        /// </summary>
        private SCGuildZlpInfoRsp _guildZlpInfoRsp = null;

        [DefaultValue( null )]
        [ProtoMember( 150, IsRequired = false, Name = @"guildZlpInfoRsp", DataFormat = DataFormat.Default )]
        public SCGuildZlpInfoRsp guildZlpInfoRsp
        {
            get { return this._guildZlpInfoRsp; }
            set { this._guildZlpInfoRsp = value; }
        }

        //guildmine
        private SCGuildMineDataRsp _guildMineDataRsp = null;
        /// <summary>
        /// The guild mine group uses tags 158 to 160.
        /// </summary>
        [ProtoMember( 158, IsRequired = false, Name = @"guildMineDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildMineDataRsp guildMineDataRsp
        {
            // Tag 158 gives key 1266, bytes 0xF2 0x09.
            get { return this._guildMineDataRsp; }
            set { this._guildMineDataRsp = value; }
        }
        private SCGuildMineStartRsp _guildMineStartRsp = null;
        [ProtoMember( 159, IsRequired = false, Name = @"guildMineStartRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildMineStartRsp guildMineStartRsp
        {
            get { return this._guildMineStartRsp; }
            set { this._guildMineStartRsp = value; }
        }
        /// <summary>
        /// Tag 160 gives key 1282, bytes 0x82 0x0A.
        /// </summary>
        private SCGuildMineColorfulstonePushRsp _guildMineColorfulstonePushRsp = null;
        [ProtoMember( 160, IsRequired = false, Name = @"guildMineColorfulstonePushRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildMineColorfulstonePushRsp guildMineColorfulstonePushRsp
        {
            get { return this._guildMineColorfulstonePushRsp; }
            set { this._guildMineColorfulstonePushRsp = value; }
        }
        // gem
        private SCGemInfoRsp _gemInfoRsp = null;
        /// <summary>
        /// Tag 161 is the gem info reply.
        /// </summary>
        [ProtoMember( 161, IsRequired = false, Name = @"gemInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGemInfoRsp gemInfoRsp
        {
            // Tag 161 gives key 1290, bytes 0x8A 0x0A.
            get { return this._gemInfoRsp; }
            set { this._gemInfoRsp = value; }
        }
        //snatch
        private SCSnatchInfoRsp _snatchInfoRsp = null;
        /// <summary>
        /// The snatch group uses tags 165 to 170 with start at 170 and finish at 167, and adds
        /// sweep at 254.
        /// </summary>
        [ProtoMember( 165, IsRequired = false, Name = @"snatchInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSnatchInfoRsp snatchInfoRsp
        {
            // Tag 165 gives key 1322, bytes 0xAA 0x0A.
            get { return this._snatchInfoRsp; }
            set { this._snatchInfoRsp = value; }
        }
        private SCSnatchSearchRsp _snatchSearchRsp = null;
        [ProtoMember( 166, IsRequired = false, Name = @"snatchSearchRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSnatchSearchRsp snatchSearchRsp
        {
            get { return this._snatchSearchRsp; }
            set { this._snatchSearchRsp = value; }
        }
        /// <summary>
        /// Tag 170 gives key 1362, bytes 0xD2 0x0A.
        /// </summary>
        private SCSnatchStartRsp _snatchStartRsp = null;
        [ProtoMember( 170, IsRequired = false, Name = @"snatchStartRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSnatchStartRsp snatchStartRsp
        {
            get { return this._snatchStartRsp; }
            set { this._snatchStartRsp = value; }
        }
        private SCSnatchFinishRsp _snatchFinishRsp = null;
        [ProtoMember( 167, IsRequired = false, Name = @"snatchFinishRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSnatchFinishRsp snatchFinishRsp
        {
            get { return this._snatchFinishRsp; }
            set { this._snatchFinishRsp = value; }
        }
        private SCSnatchBuyAoidRsp _snatchBuyAoidRsp = null;
        [ProtoMember( 168, IsRequired = false, Name = @"snatchBuyAoidRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSnatchBuyAoidRsp snatchBuyAoidRsp
        {
            get { return this._snatchBuyAoidRsp; }
            set { this._snatchBuyAoidRsp = value; }
        }
        private SCSnatchRevengeInfoRsp _snatchRevengeInfoRsp = null;
        [ProtoMember( 169, IsRequired = false, Name = @"snatchRevengeInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSnatchRevengeInfoRsp snatchRevengeInfoRsp
        {
            get { return this._snatchRevengeInfoRsp; }
            set { this._snatchRevengeInfoRsp = value; }
        }
        /// <summary>
        /// Tag 254 gives key 2034, bytes 0xF2 0x0F.
        /// </summary>
        private SCSnatchSweepRsp _snatchSweepRsp = null;
        [ProtoMember( 254, IsRequired = false, Name = @"snatchSweepRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSnatchSweepRsp snatchSweepRsp
        {
            get { return this._snatchSweepRsp; }
            set { this._snatchSweepRsp = value; }
        }

        //sendflower
        private SCSendflowersDataRsp _sendflowersDataRsp = null;
        /// <summary>
        /// The send flowers group uses tags 178, 179 and 185. Tags 180 to 184 between them belong
        /// to the phalanx group.
        /// </summary>
        [ProtoMember( 178, IsRequired = false, Name = @"sendflowersDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSendflowersDataRsp sendflowersDataRsp
        {
            // Tag 178 gives key 1426, bytes 0x92 0x0B.
            get { return this._sendflowersDataRsp; }
            set { this._sendflowersDataRsp = value; }
        }
        private SCSendflowersReceivePushRsp _sendflowersReceivePushRsp = null;
        [ProtoMember( 179, IsRequired = false, Name = @"sendflowersReceivePushRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSendflowersReceivePushRsp sendflowersReceivePushRsp
        {
            get { return this._sendflowersReceivePushRsp; }
            set { this._sendflowersReceivePushRsp = value; }
        }
        /// <summary>
        /// Tag 185 gives key 1482, bytes 0xCA 0x0B.
        /// </summary>
        private SCSendflowersOppreceiveRsp _sendflowersOppreceiveRsp = null;
        [ProtoMember( 185, IsRequired = false, Name = @"sendflowersOppreceiveRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSendflowersOppreceiveRsp sendflowersOppreceiveRsp
        {
            get { return this._sendflowersOppreceiveRsp; }
            set { this._sendflowersOppreceiveRsp = value; }
        }

        //phalanx
        private SCPhalanxDataRsp _phalanxDataRsp = null;
        /// <summary>
        /// Tag 180 gives key 1442, bytes 0xA2 0x0B.
        /// </summary>
        [ProtoMember( 180, IsRequired = false, Name = @"phalanxDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPhalanxDataRsp phalanxDataRsp
        {
            get { return this._phalanxDataRsp; }
            set { this._phalanxDataRsp = value; }
        }
        private SCPhalanxLevelUpRsp _phalanxLevelUpRsp = null;
        [ProtoMember( 181, IsRequired = false, Name = @"phalanxLevelUpRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPhalanxLevelUpRsp phalanxLevelUpRsp
        {
            get { return this._phalanxLevelUpRsp; }
            set { this._phalanxLevelUpRsp = value; }
        }
        private SCPhalanxSpaceUpRsp _phalanxSpaceUpRsp = null;
        [ProtoMember( 182, IsRequired = false, Name = @"phalanxSpaceUpRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPhalanxSpaceUpRsp phalanxSpaceUpRsp
        {
            get { return this._phalanxSpaceUpRsp; }
            set { this._phalanxSpaceUpRsp = value; }
        }
        private SCPhalanxSetCardRsp _phalanxSetCardRsp = null;
        [ProtoMember( 183, IsRequired = false, Name = @"phalanxSetCardRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPhalanxSetCardRsp phalanxSetCardRsp
        {
            get { return this._phalanxSetCardRsp; }
            set { this._phalanxSetCardRsp = value; }
        }
        /// <summary>
        /// Tag 184 gives key 1474, bytes 0xC2 0x0B.
        /// </summary>
        private SCPhalanxAutoSpaceUpRsp _phalanxAutoSpaceUpRsp = null;
        [ProtoMember( 184, IsRequired = false, Name = @"phalanxAutoSpaceUpRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPhalanxAutoSpaceUpRsp phalanxAutoSpaceUpRsp
        {
            get { return this._phalanxAutoSpaceUpRsp; }
            set { this._phalanxAutoSpaceUpRsp = value; }
        }
        //tworldroom
        private SCTWorldRoomList _tworldRoomListRsp = null;
        /// <summary>
        /// The tworld room group uses tags 200 to 222 with gaps (204, 206, 209, 211, 213 are not
        /// used here), plus 228 for the loading timeout.
        /// </summary>
        [ProtoMember( 200, IsRequired = false, Name = @"tworldRoomListRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldRoomList tworldRoomListRsp
        {
            // Tag 200 gives key 1602, bytes 0xC2 0x0C. The tworld properties end in Rsp or Push,
            // but their types do not carry Rsp; tworldRoomListRsp, for example, holds an
            // SCTWorldRoomList.
            get { return this._tworldRoomListRsp; }
            set { this._tworldRoomListRsp = value; }
        }
        private SCTWorldRoomCreate _tworldRoomCreateRsp = null;
        [ProtoMember( 201, IsRequired = false, Name = @"tworldRoomCreateRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldRoomCreate tworldRoomCreateRsp
        {
            get { return this._tworldRoomCreateRsp; }
            set { this._tworldRoomCreateRsp = value; }
        }
        private SCTWorldRoomJoin _tworldRoomJoinRsp = null;
        [ProtoMember( 202, IsRequired = false, Name = @"tworldRoomJoinRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldRoomJoin tworldRoomJoinRsp
        {
            get { return this._tworldRoomJoinRsp; }
            set { this._tworldRoomJoinRsp = value; }
        }
        /// <summary>
        /// The join reply and join push sit under adjacent tags 202 and 203, so a handler can see
        /// either or both in one envelope.
        /// </summary>
        private SCTWorldRoomJoinPush _tworldRoomJoinPush = null;
        [ProtoMember( 203, IsRequired = false, Name = @"tworldRoomJoinPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldRoomJoinPush tworldRoomJoinPush
        {
            get { return this._tworldRoomJoinPush; }
            set { this._tworldRoomJoinPush = value; }
        }
        private SCTWorldRoomLeavePush _tworldRoomLeavePush = null;
        [ProtoMember( 205, IsRequired = false, Name = @"tworldRoomLeavePush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldRoomLeavePush tworldRoomLeavePush
        {
            get { return this._tworldRoomLeavePush; }
            set { this._tworldRoomLeavePush = value; }
        }
        /// <summary>
        /// Tag 207 gives key 1658, bytes 0xFA 0x0C.
        /// </summary>
        private SCTWorldRoomInvitePush _tworldRoomInvitePush = null;
        [ProtoMember( 207, IsRequired = false, Name = @"tworldRoomInvitePush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldRoomInvitePush tworldRoomInvitePush
        {
            get { return this._tworldRoomInvitePush; }
            set { this._tworldRoomInvitePush = value; }
        }
        private SCTWorldRoomReplyPush _tworldRoomReplyPush = null;
        [ProtoMember( 208, IsRequired = false, Name = @"tworldRoomReplyPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldRoomReplyPush tworldRoomReplyPush
        {
            get { return this._tworldRoomReplyPush; }
            set { this._tworldRoomReplyPush = value; }
        }
        /// <summary>
        /// Tag 210 gives key 1682, bytes 0x92 0x0D.
        /// </summary>
        private SCTWorldRoomInviteWorldPush _tworldRoomInviteWorldPush = null;
        [ProtoMember( 210, IsRequired = false, Name = @"tworldRoomInviteWorldPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldRoomInviteWorldPush tworldRoomInviteWorldPush
        {
            get { return this._tworldRoomInviteWorldPush; }
            set { this._tworldRoomInviteWorldPush = value; }
        }
        private SCTWorldRoomReadyPush _tworldRoomReadyPush = null;
        [ProtoMember( 212, IsRequired = false, Name = @"tworldRoomReadyPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldRoomReadyPush tworldRoomReadyPush
        {
            get { return this._tworldRoomReadyPush; }
            set { this._tworldRoomReadyPush = value; }
        }
        /// <summary>
        /// Tag 214 gives key 1714, bytes 0xB2 0x0D.
        /// </summary>
        private SCTWorldRoomChatPush _tworldRoomChatPush = null;
        [ProtoMember( 214, IsRequired = false, Name = @"tworldRoomChatPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldRoomChatPush tworldRoomChatPush
        {
            get { return this._tworldRoomChatPush; }
            set { this._tworldRoomChatPush = value; }
        }
        /// <summary>
        /// The add-reward reply and its push are separate fields, 215 and 216, so one envelope can
        /// carry either one independently.
        /// </summary>
        private SCTWorldAddReward _tworldAddRewardRsp = null;
        [ProtoMember( 215, IsRequired = false, Name = @"tworldAddRewardRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldAddReward tworldAddRewardRsp
        {
            get { return this._tworldAddRewardRsp; }
            set { this._tworldAddRewardRsp = value; }
        }
        private SCTWorldAddRewardPush _tworldAddRewardPush = null;
        [ProtoMember( 216, IsRequired = false, Name = @"tworldAddRewardPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldAddRewardPush tworldAddRewardPush
        {
            get { return this._tworldAddRewardPush; }
            set { this._tworldAddRewardPush = value; }
        }
        /// <summary>
        /// Start, loaded and sync each have a reply at an odd tag (217, 219, 221) and a push at the
        /// next even tag. The two members of each pair have different types and never share a
        /// field.
        /// </summary>
        private SCTWorldStart _tworldStartRsp = null;
        [ProtoMember( 217, IsRequired = false, Name = @"tworldStartRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldStart tworldStartRsp
        {
            get { return this._tworldStartRsp; }
            set { this._tworldStartRsp = value; }
        }
        private SCTWorldStartPush _tworldStartPush = null;
        [ProtoMember( 218, IsRequired = false, Name = @"tworldStartPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldStartPush tworldStartPush
        {
            get { return this._tworldStartPush; }
            set { this._tworldStartPush = value; }
        }
        private SCTWorldLoaded _tworldLoadedRsp = null;
        [ProtoMember( 219, IsRequired = false, Name = @"tworldLoadedRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldLoaded tworldLoadedRsp
        {
            get { return this._tworldLoadedRsp; }
            set { this._tworldLoadedRsp = value; }
        }
        private SCTWorldLoadedPush _tworldLoadedPush = null;
        [ProtoMember( 220, IsRequired = false, Name = @"tworldLoadedPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldLoadedPush tworldLoadedPush
        {
            get { return this._tworldLoadedPush; }
            set { this._tworldLoadedPush = value; }
        }
        private SCTWorldSync _tworldSyncRsp = null;
        [ProtoMember( 221, IsRequired = false, Name = @"tworldSyncRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldSync tworldSyncRsp
        {
            get { return this._tworldSyncRsp; }
            set { this._tworldSyncRsp = value; }
        }
        private SCTWorldSyncPush _tworldSyncPush = null;
        [ProtoMember( 222, IsRequired = false, Name = @"tworldSyncPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldSyncPush tworldSyncPush
        {
            get { return this._tworldSyncPush; }
            set { this._tworldSyncPush = value; }
        }

        /// <summary>
        /// Tag 228 gives key 1826, bytes 0xA2 0x0E.
        /// </summary>
        private SCTWorldLoadingTimeout _tworldLoadingTimeout = null;
        [ProtoMember( 228, IsRequired = false, Name = @"tworldLoadingTimeout", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTWorldLoadingTimeout tworldLoadingTimeout
        {
            get { return this._tworldLoadingTimeout; }
            set { this._tworldLoadingTimeout = value; }
        }

        // gwarsiege
        private SCGWarSiegeEnter _gwarSiegeEnterRsp = null;
        /// <summary>
        /// The gwar siege group uses tags 233 to 243 with gaps, then 283, 285 and 335.
        /// </summary>
        [ProtoMember( 233, IsRequired = false, Name = @"gwarSiegeEnterRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarSiegeEnter gwarSiegeEnterRsp
        {
            // Tag 233 gives key 1866, bytes 0xCA 0x0E.
            get { return this._gwarSiegeEnterRsp; }
            set { this._gwarSiegeEnterRsp = value; }
        }
        /// <summary>
        /// Tag 236 gives key 1890, bytes 0xE2 0x0E.
        /// </summary>
        private SCGWarSiegeInspirePush _gwarSiegeInspirePush = null;

        [DefaultValue( null )]
        [ProtoMember( 236, IsRequired = false, Name = @"gwarSiegeInspirePush", DataFormat = DataFormat.Default )]
        public SCGWarSiegeInspirePush gwarSiegeInspirePush
        {
            get { return this._gwarSiegeInspirePush; }
            set { this._gwarSiegeInspirePush = value; }
        }
        private SCGWarSiegeStart _gwarSiegeStartRsp = null;
        [ProtoMember( 237, IsRequired = false, Name = @"gwarSiegeStartRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarSiegeStart gwarSiegeStartRsp
        {
            get { return this._gwarSiegeStartRsp; }
            set { this._gwarSiegeStartRsp = value; }
        }
        private SCGWarSiegeSync _gwarSiegeSyncRsp = null;
        [ProtoMember( 238, IsRequired = false, Name = @"gwarSiegeSyncRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarSiegeSync gwarSiegeSyncRsp
        {
            get { return this._gwarSiegeSyncRsp; }
            set { this._gwarSiegeSyncRsp = value; }
        }
        /// <summary>
        /// The property gwarSiegeVictoryPush holds an SCGWarSiegeVictory, a type without a Push
        /// suffix.
        /// </summary>
        private SCGWarSiegeVictory _gwarSiegeVictoryPush = null;
        [ProtoMember( 241, IsRequired = false, Name = @"gwarSiegeVictoryPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarSiegeVictory gwarSiegeVictoryPush
        {
            get { return this._gwarSiegeVictoryPush; }
            set { this._gwarSiegeVictoryPush = value; }
        }
        /// <summary>
        /// The rank reply at 242 and the GRank reply at 243 use different types, SCGWarSiegeRank
        /// and SCGWarSiegeGRank, so their values cannot be assigned to each other's property.
        /// </summary>
        private SCGWarSiegeRank _gwarSiegeRankRsp = null;
        [ProtoMember( 242, IsRequired = false, Name = @"gwarSiegeRankRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarSiegeRank gwarSiegeRankRsp
        {
            get { return this._gwarSiegeRankRsp; }
            set { this._gwarSiegeRankRsp = value; }
        }
        private SCGWarSiegeGRank _gwarSiegeGRankRsp = null;
        [ProtoMember( 243, IsRequired = false, Name = @"gwarSiegeGRankRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarSiegeGRank gwarSiegeGRankRsp
        {
            get { return this._gwarSiegeGRankRsp; }
            set { this._gwarSiegeGRankRsp = value; }
        }
        /// <summary>
        /// Tag 283 gives key 2266, bytes 0xDA 0x11.
        /// </summary>
        private SCGWarSiegeGTop _gwarSiegeGTopPush = null;
        [ProtoMember( 283, IsRequired = false, Name = @"gwarSiegeGTopPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarSiegeGTop gwarSiegeGTopPush
        {
            get { return this._gwarSiegeGTopPush; }
            set { this._gwarSiegeGTopPush = value; }
        }
        /// <summary>
        /// The siege role num at 285 and the duel role num at 286 are adjacent tags with different
        /// types.
        /// </summary>
        private SCGWarSiegeRoleNum _gwarSiegeRoleNum = null;
        [ProtoMember( 285, IsRequired = false, Name = @"gwarSiegeRoleNum", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarSiegeRoleNum gwarSiegeRoleNum
        {
            get { return this._gwarSiegeRoleNum; }
            set { this._gwarSiegeRoleNum = value; }
        }
        /// <summary>
        /// Tag 335 gives key 2682, bytes 0xFA 0x14.
        /// </summary>
        private SCGWarSiegeHarmTimes _gwarSiegeHarmTimes = null;
        [ProtoMember( 335, IsRequired = false, Name = @"gwarSiegeHarmTimes", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarSiegeHarmTimes gwarSiegeHarmTimes
        {
            get { return this._gwarSiegeHarmTimes; }
            set { this._gwarSiegeHarmTimes = value; }
        }

        // gwarduel
        private SCGWarDuelFinalist _gwarDuelFinalistRsp = null;
        /// <summary>
        /// The gwar duel group uses tags 266 to 275, 278 and 286.
        /// </summary>
        [ProtoMember( 266, IsRequired = false, Name = @"gwarDuelFinalistRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelFinalist gwarDuelFinalistRsp
        {
            // Tag 266 gives key 2130, bytes 0xD2 0x10.
            get { return this._gwarDuelFinalistRsp; }
            set { this._gwarDuelFinalistRsp = value; }
        }
        private SCGWarDuelCanEnter _gwarDuelCanEnterRsp = null;
        [ProtoMember( 267, IsRequired = false, Name = @"gwarDuelCanEnterRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelCanEnter gwarDuelCanEnterRsp
        {
            get { return this._gwarDuelCanEnterRsp; }
            set { this._gwarDuelCanEnterRsp = value; }
        }
        private SCGWarDuelEnter _gwarDuelEnterRsp = null;
        [ProtoMember( 268, IsRequired = false, Name = @"gwarDuelEnterRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelEnter gwarDuelEnterRsp
        {
            get { return this._gwarDuelEnterRsp; }
            set { this._gwarDuelEnterRsp = value; }
        }
        private SCGWarDuelLeave _gwarDuelLeaveRsp = null;
        [ProtoMember( 269, IsRequired = false, Name = @"gwarDuelLeaveRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelLeave gwarDuelLeaveRsp
        {
            get { return this._gwarDuelLeaveRsp; }
            set { this._gwarDuelLeaveRsp = value; }
        }
        private SCGWarDuelGetOpponents _gwarDuelGetOpponentsRsp = null;
        [ProtoMember( 270, IsRequired = false, Name = @"gwarDuelGetOpponentsRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelGetOpponents gwarDuelGetOpponentsRsp
        {
            get { return this._gwarDuelGetOpponentsRsp; }
            set { this._gwarDuelGetOpponentsRsp = value; }
        }
        private SCGWarDuelFightOver _gwarDuelFightOverRsp = null;
        [ProtoMember( 271, IsRequired = false, Name = @"gwarDuelFightOverRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelFightOver gwarDuelFightOverRsp
        {
            get { return this._gwarDuelFightOverRsp; }
            set { this._gwarDuelFightOverRsp = value; }
        }
        /// <summary>
        /// Tag 272 gives key 2178, bytes 0x82 0x11.
        /// </summary>
        private SCGWarDuelFightPush _gwarDuelFightPush = null;
        [ProtoMember( 272, IsRequired = false, Name = @"gwarDuelFightPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelFightPush gwarDuelFightPush
        {
            get { return this._gwarDuelFightPush; }
            set { this._gwarDuelFightPush = value; }
        }
        private SCGWarDuelRoundRst _gwarDuelRoundRstRsp = null;
        [ProtoMember( 273, IsRequired = false, Name = @"gwarDuelRoundRstRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelRoundRst gwarDuelRoundRstRsp
        {
            get { return this._gwarDuelRoundRstRsp; }
            set { this._gwarDuelRoundRstRsp = value; }
        }
        private SCGWarDuelStatus _gwarDuelStatusRsp = null;
        [ProtoMember( 274, IsRequired = false, Name = @"gwarDuelStatusRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelStatus gwarDuelStatusRsp
        {
            get { return this._gwarDuelStatusRsp; }
            set { this._gwarDuelStatusRsp = value; }
        }
        /// <summary>
        /// The property name ends in Rep, not Rsp. The name is unrelated to the wire; tag 275
        /// identifies the field.
        /// </summary>
        private SCGWarDuelResult _gwarDuelResultRep = null;
        [ProtoMember( 275, IsRequired = false, Name = @"gwarDuelResultRep", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelResult gwarDuelResultRep
        {
            get { return this._gwarDuelResultRep; }
            set { this._gwarDuelResultRep = value; }
        }
        /// <summary>
        /// The pairs and GM time members also end in Rep. Tag 278 gives key 2226, bytes 0xB2 0x11.
        /// </summary>
        private SCGWarDuelPairs _gwarDuelPairsRep = null;
        [ProtoMember( 278, IsRequired = false, Name = @"gwarDuelPairsRep", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelPairs gwarDuelPairsRep
        {
            get { return this._gwarDuelPairsRep; }
            set { this._gwarDuelPairsRep = value; }
        }
        /// <summary>
        /// Tag 280 gives key 2242, bytes 0xC2 0x11.
        /// </summary>
        private SCGWarGMTime _gwarGMTimeRep = null;
        [ProtoMember( 280, IsRequired = false, Name = @"gwarGMTimeRep", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarGMTime gwarGMTimeRep
        {
            get { return this._gwarGMTimeRep; }
            set { this._gwarGMTimeRep = value; }
        }
        /// <summary>
        /// Tag 286 gives key 2290, bytes 0xF2 0x11.
        /// </summary>
        private SCGWarDuelRoleNum _gwarDuelRoleNum = null;
        [ProtoMember( 286, IsRequired = false, Name = @"gwarDuelRoleNum", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGWarDuelRoleNum gwarDuelRoleNum
        {
            get { return this._gwarDuelRoleNum; }
            set { this._gwarDuelRoleNum = value; }
        }

        // pvpgwarUIenter
        private SCPvpGWarUIenter _pvpgwarUIenterRsp = null;
        /// <summary>
        /// The pvp gwar group uses tags 370 to 374.
        /// </summary>
        [ProtoMember( 370, IsRequired = false, Name = @"pvpgwarUIenterRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPvpGWarUIenter pvpgwarUIenterRsp
        {
            // Tag 370 gives key 2962, bytes 0x92 0x17.
            get { return this._pvpgwarUIenterRsp; }
            set { this._pvpgwarUIenterRsp = value; }
        }
        // pvpgwarGuessInfo
        private SCPvpGWarGuessInfo _pvpgwarGuessInfoRsp = null;
        [ProtoMember( 371, IsRequired = false, Name = @"pvpgwarGuessInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPvpGWarGuessInfo pvpgwarGuessInfoRsp
        {
            get { return this._pvpgwarGuessInfoRsp; }
            set { this._pvpgwarGuessInfoRsp = value; }
        }

        // pvpGuildWar
        private PvpGuildWar _pvpGuildWarRsp = null;
        /// <summary>
        /// The types here (PvpGuildWar, PvpInfo) do not carry the SC prefix used elsewhere. They
        /// are still optional sub-messages under their own tags.
        /// </summary>
        [ProtoMember( 372, IsRequired = false, Name = @"pvpGuildWarRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public PvpGuildWar pvpGuildWarRsp
        {
            // Tag 372 gives key 2978, bytes 0xA2 0x17.
            get { return this._pvpGuildWarRsp; }
            set { this._pvpGuildWarRsp = value; }
        }
        // pvpgwarResultPush
        private SCPvpGwarResultPush _pvpgwarResultPushRsp = null;
        [ProtoMember( 373, IsRequired = false, Name = @"pvpgwarResultPushRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPvpGwarResultPush pvpgwarResultPushRsp
        {
            get { return this._pvpgwarResultPushRsp; }
            set { this._pvpgwarResultPushRsp = value; }
        }
        // PvpInfo
        private PvpInfo _pvpInfo = null;
        [ProtoMember( 374, IsRequired = false, Name = @"pvpInfo", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public PvpInfo pvpInfo
        {
            // Tag 374 gives key 2994, bytes 0xB2 0x17.
            get { return this._pvpInfo; }
            set { this._pvpInfo = value; }
        }

        // gwarTurnRound
        private CurrGWarTurnRound _gwarTurnRound = null;
        /// <summary>
        /// Tag 400 is CurrGWarTurnRound. It is also an unprefixed type.
        /// </summary>
        [ProtoMember( 400, IsRequired = false, Name = @"gwarTurnRound", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public CurrGWarTurnRound gwarTurnRound
        {
            // Tag 400 gives key 3202, bytes 0x82 0x19.
            get { return this._gwarTurnRound; }
            set { this._gwarTurnRound = value; }
        }

        //装备
        private SCEquipInfoRsp _equipInfoRsp = null;
        /// <summary>
        /// The main equipment group uses tags 244 to 251, plus 282 for the info push and 291 for
        /// resolve.
        /// </summary>
        [ProtoMember( 244, IsRequired = false, Name = @"equipInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipInfoRsp equipInfoRsp
        {
            // Tag 244 gives key 1954, bytes 0xA2 0x0F.
            get { return this._equipInfoRsp; }
            set { this._equipInfoRsp = value; }
        }
        /// <summary>
        /// The info push at 282 is declared right after the info reply at 244, and both can be
        /// present together.
        /// </summary>
        private SCEquipInfoPush _equipInfoPush = null;
        [ProtoMember( 282, IsRequired = false, Name = @"equipInfoPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipInfoPush equipInfoPush
        {
            get { return this._equipInfoPush; }
            set { this._equipInfoPush = value; }
        }
        private SCEquipCaseIdRsp _equipCaseIdRsp = null;
        [ProtoMember( 245, IsRequired = false, Name = @"equipCaseIdRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipCaseIdRsp equipCaseIdRsp
        {
            get { return this._equipCaseIdRsp; }
            set { this._equipCaseIdRsp = value; }
        }
        /// <summary>
        /// Tag 246 gives key 1970, bytes 0xB2 0x0F.
        /// </summary>
        private SCEquipGetPush _equipGetPush = null;
        [ProtoMember( 246, IsRequired = false, Name = @"equipGetPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipGetPush equipGetPush
        {
            get { return this._equipGetPush; }
            set { this._equipGetPush = value; }
        }
        /// <summary>
        /// Tag 249 gives key 1994, bytes 0xCA 0x0F.
        /// </summary>
        private SCEquipStrengthRsp _equipStrengthRsp = null;
        [ProtoMember( 249, IsRequired = false, Name = @"equipStrengthRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipStrengthRsp equipStrengthRsp
        {
            get { return this._equipStrengthRsp; }
            set { this._equipStrengthRsp = value; }
        }
        private SCEquipAwakeRsp _equipAwakeRsp = null;
        [ProtoMember( 250, IsRequired = false, Name = @"equipAwakeRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipAwakeRsp equipAwakeRsp
        {
            get { return this._equipAwakeRsp; }
            set { this._equipAwakeRsp = value; }
        }
        private SCWeaponDiscountRsp _weaponDiscountRsp = null;
        /// <summary>
        /// Tag 251 is the weapon discount reply, filed with equipment.
        /// </summary>
        [ProtoMember( 251, IsRequired = false, Name = @"weaponDiscountRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCWeaponDiscountRsp weaponDiscountRsp
        {
            // Tag 251 gives key 2010, bytes 0xDA 0x0F.
            get { return this._weaponDiscountRsp; }
            set { this._weaponDiscountRsp = value; }
        }
        /// <summary>
        /// Tag 291 gives key 2330, bytes 0x9A 0x12.
        /// </summary>
        private SCEquipResolveRsp _equipResolveRsp = null;
        [ProtoMember( 291, IsRequired = false, Name = @"equipResolveRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCEquipResolveRsp equipResolveRsp
        {
            get { return this._equipResolveRsp; }
            set { this._equipResolveRsp = value; }
        }

        //pvproom
        private SCPVPRoomServerRsp _PVPRoomServerRsp = null;
        /// <summary>
        /// The pvp room tags start at 10001. Tags above 2047 need a three-byte key, so each of
        /// these fields costs one key byte more than the lower-numbered ones.
        /// </summary>
        [ProtoMember( 10001, IsRequired = false, Name = @"PVPRoomServerRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVPRoomServerRsp PVPRoomServerRsp
        {
            // SCPVPRoomServerRsp declares no fields, so a present value encodes as the key 80010,
            // the three bytes 0x8A 0xF1 0x04, plus a zero length byte. That is four bytes, against
            // two for an empty message at tags 1 to 15.
            get { return this._PVPRoomServerRsp; }
            set { this._PVPRoomServerRsp = value; }
        }
        /// <summary>
        /// Tag 10002 gives key 80018, bytes 0x92 0xF1 0x04. SCPVPRoomListRsp is also fieldless, so
        /// only its presence or absence reaches the client.
        /// </summary>
        private SCPVPRoomListRsp _PVPRoomListRsp = null;
        [ProtoMember( 10002, IsRequired = false, Name = @"PVPRoomListRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVPRoomListRsp PVPRoomListRsp
        {
            get { return this._PVPRoomListRsp; }
            set { this._PVPRoomListRsp = value; }
        }
        /// <summary>
        /// Tag 10003 gives key 80026, bytes 0x9A 0xF1 0x04, for another fieldless message.
        /// </summary>
        private SCPVPRoomCreateRsp _PVPRoomCreateRsp = null;
        [ProtoMember( 10003, IsRequired = false, Name = @"PVPRoomCreateRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVPRoomCreateRsp PVPRoomCreateRsp
        {
            get { return this._PVPRoomCreateRsp; }
            set { this._PVPRoomCreateRsp = value; }
        }
        private SCPVPChanllengePush _PVPChanllengePush = null;
        /// <summary>
        /// Tag 10004 is not used here. The challenge push, reply, accepted and rejected messages
        /// take 10005 to 10008.
        /// </summary>
        [ProtoMember( 10005, IsRequired = false, Name = @"PVPChanllengePush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVPChanllengePush PVPChanllengePush
        {
            // Tag 10005 gives key 80042, bytes 0xAA 0xF1 0x04.
            get { return this._PVPChanllengePush; }
            set { this._PVPChanllengePush = value; }
        }
        private SCPVPChanllengeReply _PVPChanllengeReply = null;
        [ProtoMember( 10006, IsRequired = false, Name = @"PVPChanllengeReply", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVPChanllengeReply PVPChanllengeReply
        {
            get { return this._PVPChanllengeReply; }
            set { this._PVPChanllengeReply = value; }
        }
        /// <summary>
        /// Accepted at 10007 and rejected at 10008 are separate members, so code that waits for
        /// either one must check both.
        /// </summary>
        private SCPVPChanllengeAccepted _PVPChanllengeAccepted = null;
        [ProtoMember( 10007, IsRequired = false, Name = @"PVPChanllengeAccepted", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVPChanllengeAccepted PVPChanllengeAccepted
        {
            get { return this._PVPChanllengeAccepted; }
            set { this._PVPChanllengeAccepted = value; }
        }
        private SCPVPChanllengeRejected _PVPChanllengeReject = null;
        /// <summary>
        /// The property name is PVPChanllengeReject while its type is SCPVPChanllengeRejected.
        /// </summary>
        [ProtoMember( 10008, IsRequired = false, Name = @"PVPChanllengeReject", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVPChanllengeRejected PVPChanllengeReject
        {
            get { return this._PVPChanllengeReject; }
            set { this._PVPChanllengeReject = value; }
        }

        //chanllenge
        private SCChanllengeMove _chanllengeMove = null;
        /// <summary>
        /// The challenge block uses the range 11001 to 11013. Per-action combat messages here pay
        /// three-byte keys.
        /// </summary>
        [ProtoMember( 11001, IsRequired = false, Name = @"chanllengeMove", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeMove chanllengeMove
        {
            // Tag 11001 gives key 88010, bytes 0xCA 0xAF 0x05.
            get { return this._chanllengeMove; }
            set { this._chanllengeMove = value; }
        }
        private SCChanllengeInput _chanllengeInput = null;
        [ProtoMember( 11002, IsRequired = false, Name = @"chanllengeInput", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeInput chanllengeInput
        {
            get { return this._chanllengeInput; }
            set { this._chanllengeInput = value; }
        }
        private SCChanllengeBuff _chanllengeBuff = null;
        [ProtoMember( 11003, IsRequired = false, Name = @"chanllengeBuff", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeBuff chanllengeBuff
        {
            get { return this._chanllengeBuff; }
            set { this._chanllengeBuff = value; }
        }
        private SCChanllengeWarInfo _chanllengeWarInfo = null;
        [ProtoMember( 11004, IsRequired = false, Name = @"chanllengeWarInfo", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeWarInfo chanllengeWarInfo
        {
            get { return this._chanllengeWarInfo; }
            set { this._chanllengeWarInfo = value; }
        }
        private SCChanllengeReady _chanllengeReady = null;
        [ProtoMember( 11005, IsRequired = false, Name = @"chanllengeReady", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeReady chanllengeReady
        {
            get { return this._chanllengeReady; }
            set { this._chanllengeReady = value; }
        }
        private SCChanllengeReadyPush _chanllengeReadyPush = null;
        [ProtoMember( 11006, IsRequired = false, Name = @"chanllengeReadyPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeReadyPush chanllengeReadyPush
        {
            get { return this._chanllengeReadyPush; }
            set { this._chanllengeReadyPush = value; }
        }
        /// <summary>
        /// BuffChangedAttr at 11007 and BuffChanged at 11008 have different types, and a packet may
        /// carry both.
        /// </summary>
        private SCChanllengeBuffChangedAttr _chanllengeBuffChangedAttr = null;
        [ProtoMember( 11007, IsRequired = false, Name = @"chanllengeBuffChangedAttr", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeBuffChangedAttr chanllengeBuffChangedAttr
        {
            get { return this._chanllengeBuffChangedAttr; }
            set { this._chanllengeBuffChangedAttr = value; }
        }
        private SCChanllengeBuffChanged _chanllengeBuffChanged = null;
        [ProtoMember( 11008, IsRequired = false, Name = @"chanllengeBuffChanged", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeBuffChanged chanllengeBuffChanged
        {
            get { return this._chanllengeBuffChanged; }
            set { this._chanllengeBuffChanged = value; }
        }
        /// <summary>
        /// The damage message at 11009 is numbered before the attack message at 11010.
        /// </summary>
        private SCChanllengeNormalAttackDamage _chanllengeNormalAttackDamage = null;
        [ProtoMember( 11009, IsRequired = false, Name = @"chanllengeNormalAttackDamage", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeNormalAttackDamage chanllengeNormalAttackDamage
        {
            get { return this._chanllengeNormalAttackDamage; }
            set { this._chanllengeNormalAttackDamage = value; }
        }
        private SCChanllengeNormalAttack _chanllengeNormalAttack = null;
        [ProtoMember( 11010, IsRequired = false, Name = @"chanllengeNormalAttack", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeNormalAttack chanllengeNormalAttack
        {
            get { return this._chanllengeNormalAttack; }
            set { this._chanllengeNormalAttack = value; }
        }
        /// <summary>
        /// Tag 11011 gives key 88090, bytes 0x9A 0xB0 0x05.
        /// </summary>
        private SCChanllengeQuitPush _chanllengeQuitPush = null;
        [ProtoMember( 11011, IsRequired = false, Name = @"chanllengeQuitPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeQuitPush chanllengeQuitPush
        {
            get { return this._chanllengeQuitPush; }
            set { this._chanllengeQuitPush = value; }
        }
        private SCChanllengeResult _chanllengeResult = null;
        [ProtoMember( 11012, IsRequired = false, Name = @"chanllengeResult", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeResult chanllengeResult
        {
            get { return this._chanllengeResult; }
            set { this._chanllengeResult = value; }
        }
        /// <summary>
        /// Tag 11013 gives key 88106, bytes 0xAA 0xB0 0x05.
        /// </summary>
        private SCChanllengeCounter _chanllengeCounter = null;
        [ProtoMember( 11013, IsRequired = false, Name = @"chanllengeCounter", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCChanllengeCounter chanllengeCounter
        {
            get { return this._chanllengeCounter; }
            set { this._chanllengeCounter = value; }
        }

        //battle
        private SCBattleEnter _battleEnter = null;
        /// <summary>
        /// The battle block uses 12001 to 12007. It is separate from the straight battle messages
        /// at tags 307 to 333 further down.
        /// </summary>
        [ProtoMember( 12001, IsRequired = false, Name = @"battleEnter", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleEnter battleEnter
        {
            // Tag 12001 gives key 96010, bytes 0x8A 0xEE 0x05.
            get { return this._battleEnter; }
            set { this._battleEnter = value; }
        }
        private SCBattleEnterPush _battleEnterPush = null;
        [ProtoMember( 12002, IsRequired = false, Name = @"battleEnterPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleEnterPush battleEnterPush
        {
            get { return this._battleEnterPush; }
            set { this._battleEnterPush = value; }
        }
        private SCBattleKillPush _battleKillPush = null;
        [ProtoMember( 12003, IsRequired = false, Name = @"battleKillPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleKillPush battleKillPush
        {
            get { return this._battleKillPush; }
            set { this._battleKillPush = value; }
        }
        private SCBattleRelivePush _battleRelivePush = null;
        [ProtoMember( 12004, IsRequired = false, Name = @"battleRelivePush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleRelivePush battleRelivePush
        {
            get { return this._battleRelivePush; }
            set { this._battleRelivePush = value; }
        }
        /// <summary>
        /// Tag 12005 gives key 96042, bytes 0xAA 0xEE 0x05.
        /// </summary>
        private SCBattleResultPush _battleResultPush = null;
        [ProtoMember( 12005, IsRequired = false, Name = @"battleResultPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleResultPush battleResultPush
        {
            get { return this._battleResultPush; }
            set { this._battleResultPush = value; }
        }
        private SCBattleCountDown _battleCountDown = null;
        [ProtoMember( 12006, IsRequired = false, Name = @"battleCountDown", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleCountDown battleCountDown
        {
            get { return this._battleCountDown; }
            set { this._battleCountDown = value; }
        }
        /// <summary>
        /// Tag 12007 gives key 96058, bytes 0xBA 0xEE 0x05.
        /// </summary>
        private SCBattleSetStatus _battleSetStatus = null;
        [ProtoMember( 12007, IsRequired = false, Name = @"battleSetStatus", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleSetStatus battleSetStatus
        {
            get { return this._battleSetStatus; }
            set { this._battleSetStatus = value; }
        }

        //ladder1
        private SCLadder1DataRsp _ladder1DataRsp = null;
        /// <summary>
        /// The ladder1 block uses 13001 to 13004 and 13007. Tags 13005 and 13006 are not used in
        /// this class.
        /// </summary>
        [ProtoMember( 13001, IsRequired = false, Name = @"ladder1DataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCLadder1DataRsp ladder1DataRsp
        {
            // Tag 13001 gives key 104010, bytes 0xCA 0xAC 0x06. Tags 13008 and 13009, just above
            // this block, are taken by mallInfoRsp and guildDiceRewardRsp in the other partial
            // declaration, so they are not free for ladder1.
            get { return this._ladder1DataRsp; }
            set { this._ladder1DataRsp = value; }
        }
        private SCLadder1BuymultipleRsp _ladder1BuymultipleRsp = null;
        [ProtoMember( 13002, IsRequired = false, Name = @"ladder1BuymultipleRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCLadder1BuymultipleRsp ladder1BuymultipleRsp
        {
            get { return this._ladder1BuymultipleRsp; }
            set { this._ladder1BuymultipleRsp = value; }
        }
        private SCLadder1MatchRsp _ladder1MatchRsp = null;
        [ProtoMember( 13003, IsRequired = false, Name = @"ladder1MatchRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCLadder1MatchRsp ladder1MatchRsp
        {
            get { return this._ladder1MatchRsp; }
            set { this._ladder1MatchRsp = value; }
        }
        private SCLadder1MatchPush _ladder1MatchPush = null;
        [ProtoMember( 13004, IsRequired = false, Name = @"ladder1MatchPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCLadder1MatchPush ladder1MatchPush
        {
            get { return this._ladder1MatchPush; }
            set { this._ladder1MatchPush = value; }
        }
        /// <summary>
        /// Tag 13007 gives key 104058, bytes 0xFA 0xAC 0x06.
        /// </summary>
        private SCLadder1ResultPush _ladder1ResultPush = null;
        [ProtoMember( 13007, IsRequired = false, Name = @"ladder1ResultPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCLadder1ResultPush ladder1ResultPush
        {
            get { return this._ladder1ResultPush; }
            set { this._ladder1ResultPush = value; }
        }

        //guildescort
        private SCGuildEscortDataRsp _guildEscortDataRsp = null;
        /// <summary>
        /// The guild escort group uses tags 258 to 264, then 276, 287 and 304.
        /// </summary>
        [ProtoMember( 258, IsRequired = false, Name = @"guildEscortDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildEscortDataRsp guildEscortDataRsp
        {
            // Tag 258 gives key 2066, bytes 0x92 0x10.
            get { return this._guildEscortDataRsp; }
            set { this._guildEscortDataRsp = value; }
        }
        private SCGuildEscortCarriageInfoRsp _guildEscortCarriageInfoRsp = null;
        [ProtoMember( 259, IsRequired = false, Name = @"guildEscortCarriageInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildEscortCarriageInfoRsp guildEscortCarriageInfoRsp
        {
            get { return this._guildEscortCarriageInfoRsp; }
            set { this._guildEscortCarriageInfoRsp = value; }
        }
        /// <summary>
        /// This record member is named and typed as a push with an Rsp suffix,
        /// SCGuildEscortRecordPushRsp.
        /// </summary>
        private SCGuildEscortRecordPushRsp _guildEscortRecordPushRsp = null;
        [ProtoMember( 260, IsRequired = false, Name = @"guildEscortRecordPushRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildEscortRecordPushRsp guildEscortRecordPushRsp
        {
            get { return this._guildEscortRecordPushRsp; }
            set { this._guildEscortRecordPushRsp = value; }
        }
        private SCGuildEscortGrabStartRsp _guildEscortGrabStartRsp = null;
        [ProtoMember( 261, IsRequired = false, Name = @"guildEscortGrabStartRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildEscortGrabStartRsp guildEscortGrabStartRsp
        {
            get { return this._guildEscortGrabStartRsp; }
            set { this._guildEscortGrabStartRsp = value; }
        }
        private SCGuildEscortGrabFinishRsp _guildEscortGrabFinishRsp = null;
        [ProtoMember( 262, IsRequired = false, Name = @"guildEscortGrabFinishRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildEscortGrabFinishRsp guildEscortGrabFinishRsp
        {
            get { return this._guildEscortGrabFinishRsp; }
            set { this._guildEscortGrabFinishRsp = value; }
        }
        private SCGuildEscortFinishRsp _guildEscortFinishRsp = null;
        [ProtoMember( 263, IsRequired = false, Name = @"guildEscortFinishRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildEscortFinishRsp guildEscortFinishRsp
        {
            get { return this._guildEscortFinishRsp; }
            set { this._guildEscortFinishRsp = value; }
        }
        private SCGuildEscortGetrewardRsp _guildEscortGetrewardRsp = null;
        [ProtoMember( 264, IsRequired = false, Name = @"guildEscortGetrewardRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildEscortGetrewardRsp guildEscortGetrewardRsp
        {
            get { return this._guildEscortGetrewardRsp; }
            set { this._guildEscortGetrewardRsp = value; }
        }
        /// <summary>
        /// Tag 276 gives key 2210, bytes 0xA2 0x11.
        /// </summary>
        private SCGuildEscortRefreshCarriageRsp _guildEscortRefreshCarriageRsp = null;
        [ProtoMember( 276, IsRequired = false, Name = @"guildEscortRefreshCarriageRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildEscortRefreshCarriageRsp guildEscortRefreshCarriageRsp
        {
            get { return this._guildEscortRefreshCarriageRsp; }
            set { this._guildEscortRefreshCarriageRsp = value; }
        }
        private SCGuildEscortOnlineDataRsp _guildEscortOnlineDataRsp = null;
        [ProtoMember( 287, IsRequired = false, Name = @"guildEscortOnlineDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildEscortOnlineDataRsp guildEscortOnlineDataRsp
        {
            get { return this._guildEscortOnlineDataRsp; }
            set { this._guildEscortOnlineDataRsp = value; }
        }
        /// <summary>
        /// Tag 304 gives key 2434, bytes 0x82 0x13.
        /// </summary>
        private SCGuildEscortIsgrabbedRsp _guildEscortIsgrabbedRsp = null;
        [ProtoMember( 304, IsRequired = false, Name = @"guildEscortIsgrabbedRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildEscortIsgrabbedRsp guildEscortIsgrabbedRsp
        {
            get { return this._guildEscortIsgrabbedRsp; }
            set { this._guildEscortIsgrabbedRsp = value; }
        }

        //rebot
        private SCSysForbidRsp _sysForbidRsp = null;
        /// <summary>
        /// Tag 277 is the sys forbid reply, filed under the comment above it.
        /// </summary>
        [ProtoMember( 277, IsRequired = false, Name = @"sysForbidRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCSysForbidRsp sysForbidRsp
        {
            // Tag 277 gives key 2218, bytes 0xAA 0x11.
            get { return this._sysForbidRsp; }
            set { this._sysForbidRsp = value; }
        }

        //tower
        private SCTowerDataRsp _towerDataRsp = null;
        /// <summary>
        /// The tower group uses tags 289, 290 and 321.
        /// </summary>
        [ProtoMember( 289, IsRequired = false, Name = @"towerDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTowerDataRsp towerDataRsp
        {
            // Tag 289 gives key 2314, bytes 0x8A 0x12.
            get { return this._towerDataRsp; }
            set { this._towerDataRsp = value; }
        }
        private SCTowerFinishRsp _towerFinishRsp = null;
        [ProtoMember( 290, IsRequired = false, Name = @"towerFinishRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTowerFinishRsp towerFinishRsp
        {
            get { return this._towerFinishRsp; }
            set { this._towerFinishRsp = value; }
        }
        /// <summary>
        /// Tag 321 gives key 2570, bytes 0x8A 0x14.
        /// </summary>
        private SCTowerSweepRsp _towerSweepRsp = null;
        [ProtoMember( 321, IsRequired = false, Name = @"towerSweepRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTowerSweepRsp towerSweepRsp
        {
            get { return this._towerSweepRsp; }
            set { this._towerSweepRsp = value; }
        }

        //turntable
        private SCTurnTableShowInfoRsp _turnTaleShowInfoRsp = null;
        /// <summary>
        /// The property names are spelled turnTale while the types are SCTurnTable. Match on the
        /// tag and type.
        /// </summary>
        [ProtoMember( 297, IsRequired = false, Name = @"turnTaleShowInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTurnTableShowInfoRsp turnTaleShowInfoRsp
        {
            // Tag 297 gives key 2378, bytes 0xCA 0x12.
            get { return this._turnTaleShowInfoRsp; }
            set { this._turnTaleShowInfoRsp = value; }
        }
        private SCTurnTableProgressiveRsp _turnTaleProgressiveRsp = null;
        [ProtoMember( 298, IsRequired = false, Name = @"turnTaleProgressiveRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTurnTableProgressiveRsp turnTaleProgressiveRsp
        {
            get { return this._turnTaleProgressiveRsp; }
            set { this._turnTaleProgressiveRsp = value; }
        }

        //pack
        private SCpackInfoRsp _packInfoRsp = null;
        /// <summary>
        /// The pack group uses tags 299, 300 and 305. Tag 301 between them is the card reply near
        /// the top.
        /// </summary>
        [ProtoMember( 299, IsRequired = false, Name = @"packInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCpackInfoRsp packInfoRsp
        {
            // Tag 299 gives key 2394, bytes 0xDA 0x12. The type names here start with SCpack, with
            // a lower-case p.
            get { return this._packInfoRsp; }
            set { this._packInfoRsp = value; }
        }
        private SCpackPush _packPush = null;
        [ProtoMember( 300, IsRequired = false, Name = @"packPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCpackPush packPush
        {
            get { return this._packPush; }
            set { this._packPush = value; }
        }
        /// <summary>
        /// packPush at 300 and packInfoPush at 305 have different types, and one body can hold
        /// both.
        /// </summary>
        private SCpackInfoPush _packInfoPush = null;
        [ProtoMember( 305, IsRequired = false, Name = @"packInfoPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCpackInfoPush packInfoPush
        {
            get { return this._packInfoPush; }
            set { this._packInfoPush = value; }
        }

        //straight battle
        private SCBattleInfo _battleInfo = null;
        /// <summary>
        /// The straight battle group uses tags 307 to 319 and then 327 and 333. Tag 312 is not used
        /// here, and 317 is the chat talk push.
        /// </summary>
        [ProtoMember( 319, IsRequired = false, Name = @"battleInfo", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleInfo battleInfo
        {
            // Tag 319 gives key 2554, bytes 0xFA 0x13, yet this member is declared before
            // battleStart at 307.
            get { return this._battleInfo; }
            set { this._battleInfo = value; }
        }
        private SCBattleStart _battleStart = null;
        [ProtoMember( 307, IsRequired = false, Name = @"battleStart", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleStart battleStart
        {
            get { return this._battleStart; }
            set { this._battleStart = value; }
        }
        private SCBattleInviteFriendPush _battleInviteFriendPush = null;
        [ProtoMember( 308, IsRequired = false, Name = @"battleInviteFriendPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleInviteFriendPush battleInviteFriendPush
        {
            get { return this._battleInviteFriendPush; }
            set { this._battleInviteFriendPush = value; }
        }
        private SCBattleInviteGuildPush _battleInviteGuildPush = null;
        [ProtoMember( 309, IsRequired = false, Name = @"battleInviteGuildPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleInviteGuildPush battleInviteGuildPush
        {
            get { return this._battleInviteGuildPush; }
            set { this._battleInviteGuildPush = value; }
        }
        private SCBattleInviteWorldPush _battleInviteWorldPush = null;
        [ProtoMember( 318, IsRequired = false, Name = @"battleInviteWorldPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleInviteWorldPush battleInviteWorldPush
        {
            get { return this._battleInviteWorldPush; }
            set { this._battleInviteWorldPush = value; }
        }
        /// <summary>
        /// The room join reply at 315 is numbered after its push at 310, unlike battleStart at 307
        /// and battleStartPush at 327.
        /// </summary>
        private SCBattleRoomJoin _battleRoomJoin = null;
        [ProtoMember( 315, IsRequired = false, Name = @"battleRoomJoin", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleRoomJoin battleRoomJoin
        {
            get { return this._battleRoomJoin; }
            set { this._battleRoomJoin = value; }
        }
        private SCBattleRoomJoinPush _battleRoomJoinPush = null;
        [ProtoMember( 310, IsRequired = false, Name = @"battleRoomJoinPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleRoomJoinPush battleRoomJoinPush
        {
            get { return this._battleRoomJoinPush; }
            set { this._battleRoomJoinPush = value; }
        }
        /// <summary>
        /// The property and type spell battleRoomQuitePush and SCBattleRoomQuitePush as they stand.
        /// Tag 311 gives key 2490, bytes 0xBA 0x13.
        /// </summary>
        private SCBattleRoomQuitePush _battleRoomQuitePush = null;
        [ProtoMember( 311, IsRequired = false, Name = @"battleRoomQuitePush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleRoomQuitePush battleRoomQuitePush
        {
            get { return this._battleRoomQuitePush; }
            set { this._battleRoomQuitePush = value; }
        }
        private SCBattleRoomReadyPush _battleRoomReadyPush = null;
        [ProtoMember( 313, IsRequired = false, Name = @"battleRoomReadyPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleRoomReadyPush battleRoomReadyPush
        {
            get { return this._battleRoomReadyPush; }
            set { this._battleRoomReadyPush = value; }
        }
        private SCBattleRoomStartPush _battleRoomStartPush = null;
        [ProtoMember( 314, IsRequired = false, Name = @"battleRoomStartPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleRoomStartPush battleRoomStartPush
        {
            get { return this._battleRoomStartPush; }
            set { this._battleRoomStartPush = value; }
        }
        /// <summary>
        /// Tag 316 gives key 2530, bytes 0xE2 0x13.
        /// </summary>
        private SCBattleReconnect _battleReconnect = null;
        [ProtoMember( 316, IsRequired = false, Name = @"battleReconnect", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleReconnect battleReconnect
        {
            get { return this._battleReconnect; }
            set { this._battleReconnect = value; }
        }
        private SCBattleStartPush _battleStartPush = null;
        [ProtoMember( 327, IsRequired = false, Name = @"battleStartPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleStartPush battleStartPush
        {
            get { return this._battleStartPush; }
            set { this._battleStartPush = value; }
        }
        /// <summary>
        /// Tag 333 gives key 2666, bytes 0xEA 0x14.
        /// </summary>
        private SCBattleOverPush _battleOverPush = null;
        [ProtoMember( 333, IsRequired = false, Name = @"battleOverPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCBattleOverPush battleOverPush
        {
            get { return this._battleOverPush; }
            set { this._battleOverPush = value; }
        }

        //team pvp
        private SCTeamPvpInfoRsp _teamPvpInfo = null;
        /// <summary>
        /// The team pvp group uses tags 401, 402, 405, 406 and 408 to 410. Tags 403 and 404 are not
        /// part of it: 403 is the team PVE unlock.
        /// </summary>
        [ProtoMember( 401, IsRequired = false, Name = @"teamPvpInfo", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPvpInfoRsp teamPvpInfo
        {
            // Tag 401 gives key 3210, bytes 0x8A 0x19.
            get { return this._teamPvpInfo; }
            set { this._teamPvpInfo = value; }
        }
        /// <summary>
        /// The property teamPvpRsp holds a TeamPvp, an unprefixed type like PvpInfo.
        /// </summary>
        private TeamPvp _teamPvpRsp = null;
        [ProtoMember( 402, IsRequired = false, Name = @"teamPvpRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public TeamPvp teamPvpRsp
        {
            get { return this._teamPvpRsp; }
            set { this._teamPvpRsp = value; }
        }
        private SCTeamPvpMatchPush _teamPvpMatchPush = null;
        [ProtoMember( 405, IsRequired = false, Name = @"teamPvpMatchPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPvpMatchPush teamPvpMatchPush
        {
            get { return this._teamPvpMatchPush; }
            set { this._teamPvpMatchPush = value; }
        }
        private SCTeamPvpFinishPush _teamPvpFinishPush = null;
        [ProtoMember( 406, IsRequired = false, Name = @"teamPvpFinishPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPvpFinishPush teamPvpFinishPush
        {
            get { return this._teamPvpFinishPush; }
            set { this._teamPvpFinishPush = value; }
        }
        /// <summary>
        /// The type is SCTeamPvpEnterPUsh with that casing, while the property is teamPvpEnterPush.
        /// </summary>
        private SCTeamPvpEnterPUsh _teamPvpEnterPush = null;
        [ProtoMember( 409, IsRequired = false, Name = @"teamPvpEnterPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPvpEnterPUsh teamPvpEnterPush
        {
            get { return this._teamPvpEnterPush; }
            set { this._teamPvpEnterPush = value; }
        }
        /// <summary>
        /// The role-leave push at 408 is declared after the enter push at 409.
        /// </summary>
        private SCTeamPvpRoleLeavePush _teamPvpRoleLeavePush = null;
        [ProtoMember( 408, IsRequired = false, Name = @"teamPvpRoleLeavePush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPvpRoleLeavePush teamPvpRoleLeavePush
        {
            get { return this._teamPvpRoleLeavePush; }
            set { this._teamPvpRoleLeavePush = value; }
        }
        /// <summary>
        /// Tag 410 gives key 3282, bytes 0xD2 0x19.
        /// </summary>
        private SCTeamPvpWarEndPush _teamPvpWarEndPush = null;
        [ProtoMember( 410, IsRequired = false, Name = @"teamPvpWarEndPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPvpWarEndPush teamPvpWarEndPush
        {
            get { return this._teamPvpWarEndPush; }
            set { this._teamPvpWarEndPush = value; }
        }

        //fuwen
        private SCfuwenInfoRsp _fuwenInfoRsp = null;
        /// <summary>
        /// The fuwen group uses tags 322 to 325 and 331.
        /// </summary>
        [ProtoMember( 322, IsRequired = false, Name = @"fuwenInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCfuwenInfoRsp fuwenInfoRsp
        {
            // Tag 322 gives key 2578, bytes 0x92 0x14. The fuwen types begin with SCfuwen, with a
            // lower-case f.
            get { return this._fuwenInfoRsp; }
            set { this._fuwenInfoRsp = value; }
        }
        /// <summary>
        /// Add at 323 and delete at 324 are separate pushes, so one envelope can carry both. The
        /// reading code chooses the order in which to apply them.
        /// </summary>
        private SCfuwenAddPush _fuwenAddPush = null;
        [ProtoMember( 323, IsRequired = false, Name = @"fuwenAddPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCfuwenAddPush fuwenAddPush
        {
            get { return this._fuwenAddPush; }
            set { this._fuwenAddPush = value; }
        }
        private SCfuwenDelPush _fuwenDelPush = null;
        [ProtoMember( 324, IsRequired = false, Name = @"fuwenDelPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCfuwenDelPush fuwenDelPush
        {
            get { return this._fuwenDelPush; }
            set { this._fuwenDelPush = value; }
        }
        private SCfuwenStrengthRsp _fuwenStrengthRsp = null;
        [ProtoMember( 325, IsRequired = false, Name = @"fuwenStrengthRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCfuwenStrengthRsp fuwenStrengthRsp
        {
            get { return this._fuwenStrengthRsp; }
            set { this._fuwenStrengthRsp = value; }
        }
        /// <summary>
        /// Tag 331 gives key 2650, bytes 0xDA 0x14.
        /// </summary>
        private SCfuwenAscOrderEquRsp _fuwenAscOrderEquRsp = null;
        [ProtoMember( 331, IsRequired = false, Name = @"fuwenAscOrderEquRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCfuwenAscOrderEquRsp fuwenAscOrderEquRsp
        {
            get { return this._fuwenAscOrderEquRsp; }
            set { this._fuwenAscOrderEquRsp = value; }
        }

        //title
        private SCTitleInfoRsp _titleInfoRsp = null;
        /// <summary>
        /// The title group uses tags 328 and 329.
        /// </summary>
        [ProtoMember( 328, IsRequired = false, Name = @"titleInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTitleInfoRsp titleInfoRsp
        {
            // Tag 328 gives key 2626, bytes 0xC2 0x14.
            get { return this._titleInfoRsp; }
            set { this._titleInfoRsp = value; }
        }
        private SCTitleActiveRsp _titleActiveRsp = null;
        [ProtoMember( 329, IsRequired = false, Name = @"titleActiveRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTitleActiveRsp titleActiveRsp
        {
            get { return this._titleActiveRsp; }
            set { this._titleActiveRsp = value; }
        }

        //guildboss
        private SCGuildBossInfo _guildBossInfo = null;
        /// <summary>
        /// The guild boss group uses tags 337 to 345 with gaps, then 356 for the HP sync and 361
        /// for load.
        /// </summary>
        [ProtoMember( 337, IsRequired = false, Name = @"guildBossInfo", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildBossInfo guildBossInfo
        {
            // Tag 337 gives key 2698, bytes 0x8A 0x15.
            get { return this._guildBossInfo; }
            set { this._guildBossInfo = value; }
        }
        private SCGuildBossGroup _guildBossGroup = null;
        [ProtoMember( 338, IsRequired = false, Name = @"guildBossGroup", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildBossGroup guildBossGroup
        {
            get { return this._guildBossGroup; }
            set { this._guildBossGroup = value; }
        }
        private SCGuildBossSelect _guildBossSelect = null;
        [ProtoMember( 340, IsRequired = false, Name = @"guildBossSelect", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildBossSelect guildBossSelect
        {
            get { return this._guildBossSelect; }
            set { this._guildBossSelect = value; }
        }
        private SCGuildBossEnter _guildBossEnter = null;
        [ProtoMember( 341, IsRequired = false, Name = @"guildBossEnter", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildBossEnter guildBossEnter
        {
            get { return this._guildBossEnter; }
            set { this._guildBossEnter = value; }
        }
        private SCGuildBossOpen _guildBossOpen = null;
        [ProtoMember( 342, IsRequired = false, Name = @"guildBossOpen", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildBossOpen guildBossOpen
        {
            get { return this._guildBossOpen; }
            set { this._guildBossOpen = value; }
        }
        private SCGuildBossPreEnd _guildBossPreEnd = null;
        [ProtoMember( 343, IsRequired = false, Name = @"guildBossPreEnd", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildBossPreEnd guildBossPreEnd
        {
            get { return this._guildBossPreEnd; }
            set { this._guildBossPreEnd = value; }
        }
        private SCGuildBossOver _guildBossOver = null;
        [ProtoMember( 345, IsRequired = false, Name = @"guildBossOver", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildBossOver guildBossOver
        {
            get { return this._guildBossOver; }
            set { this._guildBossOver = value; }
        }
        /// <summary>
        /// The property guildBossSync holds an SCGuildBossHpSync. Tag 356 gives key 2850, bytes
        /// 0xA2 0x16.
        /// </summary>
        private SCGuildBossHpSync _guildBossSync = null;
        [ProtoMember( 356, IsRequired = false, Name = @"guildBossSync", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildBossHpSync guildBossSync
        {
            get { return this._guildBossSync; }
            set { this._guildBossSync = value; }
        }
        /// <summary>
        /// Tag 361 gives key 2890, bytes 0xCA 0x16.
        /// </summary>
        private SCGuildBossLoad _guildBossLoad = null;
        [ProtoMember( 361, IsRequired = false, Name = @"guildBossLoad", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCGuildBossLoad guildBossLoad
        {
            get { return this._guildBossLoad; }
            set { this._guildBossLoad = value; }
        }

        //PVE
        private SCPVEEnters _PVEEnters = null;
        /// <summary>
        /// The PVE group uses tags 346 to 350, 353, 355, 357 and 358, interleaved with the guild
        /// boss tags.
        /// </summary>
        [ProtoMember( 346, IsRequired = false, Name = @"PVEEnters", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVEEnters PVEEnters
        {
            // PVEEnters at 346 and PVEEnter at 353 differ by one letter and have different types.
            // Tag 346 gives key 2770, bytes 0xD2 0x15.
            get { return this._PVEEnters; }
            set { this._PVEEnters = value; }
        }
        private SCPVEEnter _PVEEnter = null;
        [ProtoMember( 353, IsRequired = false, Name = @"PVEEnter", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVEEnter PVEEnter
        {
            get { return this._PVEEnter; }
            set { this._PVEEnter = value; }
        }
        private SCPVEMove _PVEMove = null;
        [ProtoMember( 347, IsRequired = false, Name = @"PVEMove", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVEMove PVEMove
        {
            get { return this._PVEMove; }
            set { this._PVEMove = value; }
        }
        /// <summary>
        /// SCPVESkill holds a long target, the ints sid, sindex and mid, and a Possition. If its
        /// inner bytes are only target = 5 (0x08 0x05), this member costs key 2786 (0xE2 0x15) +
        /// one length byte + 2 = 5 bytes.
        /// </summary>
        private SCPVESkill _PVESkill = null;
        [ProtoMember( 348, IsRequired = false, Name = @"PVESkill", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVESkill PVESkill
        {
            get { return this._PVESkill; }
            set { this._PVESkill = value; }
        }
        /// <summary>
        /// Tag 355 gives key 2842, bytes 0x9A 0x16.
        /// </summary>
        private SCPVEHarm _PVEHarm = null;
        [ProtoMember( 355, IsRequired = false, Name = @"PVEHarm", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVEHarm PVEHarm
        {
            get { return this._PVEHarm; }
            set { this._PVEHarm = value; }
        }
        /// <summary>
        /// The property name is spelled PVEMakeMonsrer while its type is SCPVEMakeMonster. Go by
        /// the type and tag 349.
        /// </summary>
        private SCPVEMakeMonster _PVEMakeMonsrer = null;
        [ProtoMember( 349, IsRequired = false, Name = @"PVEMakeMonsrer", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVEMakeMonster PVEMakeMonsrer
        {
            get { return this._PVEMakeMonsrer; }
            set { this._PVEMakeMonsrer = value; }
        }
        /// <summary>
        /// Tag 350 gives key 2802, bytes 0xF2 0x15.
        /// </summary>
        private SCPVEGurd _PVEGurd = null;
        [ProtoMember( 350, IsRequired = false, Name = @"PVEGurd", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVEGurd PVEGurd
        {
            get { return this._PVEGurd; }
            set { this._PVEGurd = value; }
        }
        private SCPVECrazy _PVECrazy = null;
        [ProtoMember( 357, IsRequired = false, Name = @"PVECrazy", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVECrazy PVECrazy
        {
            get { return this._PVECrazy; }
            set { this._PVECrazy = value; }
        }
        /// <summary>
        /// Tag 358 gives key 2866, bytes 0xB2 0x16.
        /// </summary>
        private SCPVEKill _PVEKill = null;
        [ProtoMember( 358, IsRequired = false, Name = @"PVEKill", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCPVEKill PVEKill
        {
            get { return this._PVEKill; }
            set { this._PVEKill = value; }
        }

        //time
        private long _time = default( long );
        /// <summary>
        /// This is the only scalar member. TwosComplement makes it a plain varint, so a negative
        /// value always takes ten bytes. Since its default is 0, a time of 0 is not written, and on
        /// reading it cannot be told apart from an absent field.
        /// </summary>
        [ProtoMember( 360, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement )]
        [DefaultValue( default( long ) )]
        public long time
        {
            // Unlike the sub-message properties, this getter never returns null; it yields 0 when
            // no time was read. Writing time = 1 emits the key 360 × 8 + 0 = 2880 (0xC0 0x16) and
            // then 0x01, three bytes. A value of 2^31 needs five value bytes.
            get { return this._time; }
            set { this._time = value; }
        }

        //destiny
        private SCdestinyAddPush _destinyAddPush = null;
        /// <summary>
        /// The destiny group uses tags 362 to 364: add push, info reply, delete push.
        /// </summary>
        [ProtoMember( 362, IsRequired = false, Name = @"destinyAddPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCdestinyAddPush destinyAddPush
        {
            // Tag 362 gives key 2898, bytes 0xD2 0x16.
            get { return this._destinyAddPush; }
            set { this._destinyAddPush = value; }
        }
        private SCdestinyInfoRsp _destinyInfoRsp = null;
        [ProtoMember( 363, IsRequired = false, Name = @"destinyInfoRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCdestinyInfoRsp destinyInfoRsp
        {
            get { return this._destinyInfoRsp; }
            set { this._destinyInfoRsp = value; }
        }
        /// <summary>
        /// Tag 364 gives key 2914, bytes 0xE2 0x16.
        /// </summary>
        private SCdestinyDelPush _destinyDelPush = null;
        [ProtoMember( 364, IsRequired = false, Name = @"destinyDelPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCdestinyDelPush destinyDelPush
        {
            get { return this._destinyDelPush; }
            set { this._destinyDelPush = value; }
        }


        //新组队

        private SCTeamPVEInfo _teamPVEInfo = null;
        /// <summary>
        /// The new team PVE group uses tags 381 to 398 with gaps (385 and 394 are not used here),
        /// plus 403 for unlock.
        /// </summary>
        [ProtoMember( 398, IsRequired = false, Name = @"teamPVEInfo", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEInfo teamPVEInfo
        {
            // Tag 398 gives key 3186, bytes 0xF2 0x18, though it is declared first in its group.
            get { return this._teamPVEInfo; }
            set { this._teamPVEInfo = value; }
        }
        /// <summary>
        /// Tag 381 gives key 3050, bytes 0xEA 0x17.
        /// </summary>
        private SCTeamPVECreate _teamPVECreate = null;
        [ProtoMember( 381, IsRequired = false, Name = @"teamPVECreate", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVECreate teamPVECreate
        {
            get { return this._teamPVECreate; }
            set { this._teamPVECreate = value; }
        }
        private SCTeamPVEList _teamPVEList = null;
        [ProtoMember( 382, IsRequired = false, Name = @"teamPVEList", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEList teamPVEList
        {
            get { return this._teamPVEList; }
            set { this._teamPVEList = value; }
        }

        /// <summary>
        /// The quit and join notifications at 383 and 384 are distinct members, so one packet can
        /// report a member leaving and another joining.
        /// </summary>
        private SCTeamPVEQuitNotify _teamPVEQuitNotify = null;
        [ProtoMember( 383, IsRequired = false, Name = @"teamPVEQuitNotify", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEQuitNotify teamPVEQuitNotify
        {
            get { return this._teamPVEQuitNotify; }
            set { this._teamPVEQuitNotify = value; }
        }
        private SCTeamPVEJoinNotify _teamPVEJoinNotify = null;
        [ProtoMember( 384, IsRequired = false, Name = @"teamPVEJoinNotify", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEJoinNotify teamPVEJoinNotify
        {
            get { return this._teamPVEJoinNotify; }
            set { this._teamPVEJoinNotify = value; }
        }
        private SCTeamPVEJoin _teamPVEJoin = null;
        [ProtoMember( 386, IsRequired = false, Name = @"teamPVEJoin", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEJoin teamPVEJoin
        {
            get { return this._teamPVEJoin; }
            set { this._teamPVEJoin = value; }
        }
        private SCTeamPVEReadyNotify _teamPVEReadyNotify = null;
        [ProtoMember( 387, IsRequired = false, Name = @"teamPVEReadyNotify", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEReadyNotify teamPVEReadyNotify
        {
            get { return this._teamPVEReadyNotify; }
            set { this._teamPVEReadyNotify = value; }
        }
        /// <summary>
        /// The start notify at 388 and the start reply at 389 are separate members, and a body can
        /// hold both.
        /// </summary>
        private SCTeamPVEStartNotify _teamPVEStartNotify = null;
        [ProtoMember( 388, IsRequired = false, Name = @"teamPVEStartNotify", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEStartNotify teamPVEStartNotify
        {
            get { return this._teamPVEStartNotify; }
            set { this._teamPVEStartNotify = value; }
        }
        private SCTeamPVEStart _teamPVEStart = null;
        [ProtoMember( 389, IsRequired = false, Name = @"teamPVEStart", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEStart teamPVEStart
        {
            get { return this._teamPVEStart; }
            set { this._teamPVEStart = value; }
        }
        /// <summary>
        /// The property spells Preson while the type spells Person; both are used as they stand.
        /// </summary>
        private SCTeamPVEPersonSyncNotify _teamPVEPresonSyncNotify = null;
        [ProtoMember( 390, IsRequired = false, Name = @"teamPVEPresonSyncNotify", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEPersonSyncNotify teamPVEPresonSyncNotify
        {
            get { return this._teamPVEPresonSyncNotify; }
            set { this._teamPVEPresonSyncNotify = value; }
        }

        /// <summary>
        /// The task result at 391 is declared and numbered before the task start at 392.
        /// </summary>
        private SCTeamPVETaskResultNotify _teamPVETaskResultNotify = null;
        [ProtoMember( 391, IsRequired = false, Name = @"teamPVETaskResultNotify", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVETaskResultNotify teamPVETaskResultNotify
        {
            get { return this._teamPVETaskResultNotify; }
            set { this._teamPVETaskResultNotify = value; }
        }


        private SCTeamPVETaskStartNotify _teamPVETaskStartNotify = null;
        [ProtoMember( 392, IsRequired = false, Name = @"teamPVETaskStartNotify", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVETaskStartNotify teamPVETaskStartNotify
        {
            get { return this._teamPVETaskStartNotify; }
            set { this._teamPVETaskStartNotify = value; }
        }


        /// <summary>
        /// Tag 393 gives key 3146, bytes 0xCA 0x18.
        /// </summary>
        private SCTeamPVEFinished _teamPVEFinished = null;
        [ProtoMember( 393, IsRequired = false, Name = @"teamPVEFinished", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEFinished teamPVEFinished
        {
            get { return this._teamPVEFinished; }
            set { this._teamPVEFinished = value; }
        }


        /// <summary>
        /// This field's type has the CS prefix while every other member is SC. The server sends it
        /// back inside this reply envelope under tag 395.
        /// </summary>
        private CSTeamPVEMemberSync _teamPVEMemberSync = null;
        [ProtoMember( 395, IsRequired = false, Name = @"teamPVEMemberSync", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public CSTeamPVEMemberSync teamPVEMemberSync
        {
            get { return this._teamPVEMemberSync; }
            set { this._teamPVEMemberSync = value; }
        }

        /// <summary>
        /// Lock at 396 and unlock at 403 are separate fields with separate types.
        /// </summary>
        private SCTeamPVELock _teamPVELock = null;
        [ProtoMember( 396, IsRequired = false, Name = @"teamPVELock", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVELock teamPVELock
        {
            get { return this._teamPVELock; }
            set { this._teamPVELock = value; }
        }

        /// <summary>
        /// Tag 397 gives key 3178, bytes 0xEA 0x18.
        /// </summary>
        private SCTeamPVEInvitePush _teamPVEInvitePush = null;
        [ProtoMember( 397, IsRequired = false, Name = @"teamPVEInvitePush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEInvitePush teamPVEInvitePush
        {
            get { return this._teamPVEInvitePush; }
            set { this._teamPVEInvitePush = value; }
        }


        private SCTeamPVEUnlock _teamPVEUnlock = null;
        [ProtoMember( 403, IsRequired = false, Name = @"teamPVEUnlock", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCTeamPVEUnlock teamPVEUnlock
        {
            get { return this._teamPVEUnlock; }
            set { this._teamPVEUnlock = value; }
        }
        //cardBurnSoulUp
        private SCCardBurnSoulChoiceRsp _cardBurnSoulChoiceRsp = null;
        /// <summary>
        /// The card burn-soul group uses tags 411 to 413.
        /// </summary>
        [ProtoMember( 411, IsRequired = false, Name = @"cardBurnSoulChoiceRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCCardBurnSoulChoiceRsp cardBurnSoulChoiceRsp
        {
            // Tag 411 gives key 3290, bytes 0xDA 0x19.
            get { return this._cardBurnSoulChoiceRsp; }
            set { this._cardBurnSoulChoiceRsp = value; }
        }
        private SCCardBurnSoulUpRsp _cardBurnSoulUpRsp = null;
        [ProtoMember( 412, IsRequired = false, Name = @"cardBurnSoulUpRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCCardBurnSoulUpRsp cardBurnSoulUpRsp
        {
            get { return this._cardBurnSoulUpRsp; }
            set { this._cardBurnSoulUpRsp = value; }
        }
        //cardBurnSoulSwitch
        private SCCardBurnSoulSwitchRsp _cardBurnSoulSwitchRsp = null;
        /// <summary>
        /// Tag 413 gives key 3306, bytes 0xEA 0x19.
        /// </summary>
        [ProtoMember( 413, IsRequired = false, Name = @"cardBurnSoulSwitchRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCCardBurnSoulSwitchRsp cardBurnSoulSwitchRsp
        {
            get { return this._cardBurnSoulSwitchRsp; }
            set { this._cardBurnSoulSwitchRsp = value; }
        }
        //weaponAvatarData
        private SCWeaponAvatarDataRsp _weaponAvatarDataRsp = null;
        /// <summary>
        /// The weapon avatar data reply and change push take tags 414 and 415, the highest numbers
        /// below the 10000 range.
        /// </summary>
        [ProtoMember( 414, IsRequired = false, Name = @"weaponAvatarDataRsp", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCWeaponAvatarDataRsp weaponAvatarDataRsp
        {
            // Tag 414 gives key 3314, bytes 0xF2 0x19.
            get { return this._weaponAvatarDataRsp; }
            set { this._weaponAvatarDataRsp = value; }
        }
        //weaponAvatarPush
        private SCWeaponAvatarChangePush _weaponAvatarPush = null;
        /// <summary>
        /// Tag 415 gives key 3322, bytes 0xFA 0x19. The property weaponAvatarPush holds an
        /// SCWeaponAvatarChangePush.
        /// </summary>
        [ProtoMember( 415, IsRequired = false, Name = @"weaponAvatarPush", DataFormat = DataFormat.Default )]
        [DefaultValue( null )]
        public SCWeaponAvatarChangePush weaponAvatarPush
        {
            get { return this._weaponAvatarPush; }
            // Like every setter here it accepts null, which removes the push from the next
            // serialization.
            set { this._weaponAvatarPush = value; }
        }
        /// <summary>
        /// Holds fields whose tag numbers this class does not declare. protobuf-net keeps them here
        /// instead of dropping them, so a message from a newer server still deserializes. If the
        /// same object is serialized again, those fields go back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This explicit IExtensible member is how protobuf-net reaches the extension store. With
        /// createIfMissing false it can return null when no unknown fields were read, so the store
        /// is only allocated on demand.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
