/*
 * Carries a one-field request: a long opprid as required tag 1, written as a varint by
 * protobuf-net even when it is 0. Unrecognised tags read from the wire are kept through the
 * extension hook below.
 */
namespace tortador
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// 
    /// CSGuildEscortIsgrabbedReq
    /// </summary>
    [Serializable, ProtoContract(Name="CSGuildEscortIsgrabbedReq")]
    public class CSGuildEscortIsgrabbedReq : IExtensible
    {
        private long _opprid;
        private IExtension extensionObject;

        ///<summary>
        //get or set opprid
        ///</summary>
        [ProtoMember(1, IsRequired=true, Name="opprid", DataFormat=DataFormat.TwosComplement)]
        public long opprid
        {
            get
            {
              return this._opprid;
            }
            set
            {
                this._opprid = value;
            }
        }

        /// <summary>
        /// Creates the extension store only when asked, so messages with no unknown tags carry
        /// none.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
