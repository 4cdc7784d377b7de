/*
 * Carries a one-field request: a required bool insurance as tag 1. Because it is required,
 * protobuf-net writes it even when false, so the peer sees an explicit value.
 */
namespace tortador
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// 
    /// CSGuildEscortStartReq
    /// </summary>
    [Serializable, ProtoContract(Name="CSGuildEscortStartReq")]
    public class CSGuildEscortStartReq : IExtensible
    {
        private bool _insurance;
        private IExtension extensionObject;

        ///<summary>
        //get or set insurance
        ///</summary>
        [ProtoMember(1, IsRequired=true, Name="insurance", DataFormat=DataFormat.Default)]
        public bool insurance
        {
            get
            {
              return this._insurance;
            }
            set
            {
                this._insurance = value;
            }
        }

        /// <summary>
        /// Returns, or creates when createIfMissing is true, the store for tags this class does not
        /// declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
