/*
 * Adds two more optional reply fields to the partial SCPackageBody. protobuf-net reads every
 * partial declaration as one contract, so these tags share a single number space with the main
 * declaration.
 */
namespace tortador
{
    public partial class SCPackageBody
    {
        /// <summary>
        /// Tag 13008 gives key 104066, a three-byte varint; 13009 costs the same.
        /// </summary>
        private SCMallInfoRsp _mallInfoRsp = null;
        [global::ProtoBuf.ProtoMember(13008, IsRequired = false, Name=@"mallInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SCMallInfoRsp mallInfoRsp
        {
            get { return _mallInfoRsp; }
            set { _mallInfoRsp = value; }
        }
        private SCGuildDiceRewardRsp _guildDiceRewardRsp = null;
        [global::ProtoBuf.ProtoMember(13009, IsRequired = false, Name=@"guildDiceRewardRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SCGuildDiceRewardRsp guildDiceRewardRsp
        {
            get { return _guildDiceRewardRsp; }
            set { _guildDiceRewardRsp = value; }
        }
    }
}
