/*
 * Holds a response with one required int status under tag 1, written by protobuf-net as a varint
 * even when 0; unknown tags from the peer are kept by the extension hook below.
 */
namespace tortador
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// 
    /// SCGuildEscortRefreshCarriageRsp
    /// </summary>
    [Serializable, ProtoContract(Name="SCGuildEscortRefreshCarriageRsp")]
    public class SCGuildEscortRefreshCarriageRsp : IExtensible
    {
        private int _status;
        private IExtension extensionObject;

        ///<summary>
        //get or set status
        ///</summary>
        [ProtoMember(1, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
        public int status
        {
            get
            {
              return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        /// <summary>
        /// Creates the extension store only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
