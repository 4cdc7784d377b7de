/*
 * Adds two optional request sub-messages to the partial CSPackageBody, mallDiamondBuyReq at field
 * 12002 and equipAdvanceEquipReq at field 12003. Both start null, and DefaultValue(null) marks
 * null as the default, so an unset property is not written.
 */
namespace tortador
{
    public partial class CSPackageBody
    {
        private CSMallDiamondBuyReq _mallDiamondBuyReq = null;
        /// <summary>
        /// Numbers this high need a three-byte tag: 12002 shifted left three bits plus wire type 2
        /// gives 96018, which takes three varint bytes. Every field number in CSPackageBody must be
        /// unique across all its parts.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12002, IsRequired = false, Name=@"mallDiamondBuyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSMallDiamondBuyReq mallDiamondBuyReq
        {
            get { return _mallDiamondBuyReq; }
            set { _mallDiamondBuyReq = value; }
        }
        private CSEquipAdvanceEquipReq _equipAdvanceEquipReq = null;
        [global::ProtoBuf.ProtoMember(12003, IsRequired = false, Name=@"equipAdvanceEquipReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CSEquipAdvanceEquipReq equipAdvanceEquipReq
        {
            get { return _equipAdvanceEquipReq; }
            set { _equipAdvanceEquipReq = value; }
        }
    }
}
