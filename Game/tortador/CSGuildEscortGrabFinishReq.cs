/*
 * Holds a request of two required fields, status as tag 1 and rid as tag 2, which protobuf-net
 * writes even when they are 0. Both use varint (TwosComplement) encoding, where a negative value
 * costs ten bytes.
 */
namespace tortador
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// 
    /// CSGuildEscortGrabFinishReq
    /// </summary>
    [Serializable, ProtoContract(Name="CSGuildEscortGrabFinishReq")]
    public class CSGuildEscortGrabFinishReq : IExtensible
    {
        private int _status;
        private long _rid;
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

        ///<summary>
        //get or set rid
        ///</summary>
        [ProtoMember(2, IsRequired=true, Name="rid", DataFormat=DataFormat.TwosComplement)]
        public long rid
        {
            get
            {
              return this._rid;
            }
            set
            {
                this._rid = value;
            }
        }

        /// <summary>
        /// Hands protobuf-net the extensionObject slot, created on demand when createIfMissing is
        /// true, where tags this contract does not declare are kept for rewriting.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
