/*
 * Holds a request of dst_layer as required tag 1, always written, and type as optional tag 2, left
 * out of the output when it equals its DefaultValue of 0.
 */
namespace tortador
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// 
    /// CSTowerSweepReq
    /// </summary>
    [Serializable, ProtoContract(Name="CSTowerSweepReq")]
    public class CSTowerSweepReq : IExtensible
    {
        private int _dst_layer;
        /// <summary>
        /// Since 0 is not sent, a reader cannot tell type 0 from a sender that never set type.
        /// </summary>
        private int _type;
        private IExtension extensionObject;

        ///<summary>
        //get or set dst_layer
        ///</summary>
        [ProtoMember(1, IsRequired=true, Name="dst_layer", DataFormat=DataFormat.TwosComplement)]
        public int dst_layer
        {
            get
            {
              return this._dst_layer;
            }
            set
            {
                this._dst_layer = value;
            }
        }

        ///<summary>
        //get or set type
        ///</summary>
        [ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get
            {
              return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// Exposes the lazily created store in which protobuf-net keeps tags not declared here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
