/*
 * Defines a request whose single field, type as tag 1, is optional. With DefaultValue 0, a type of
 * 0 is not written, so an empty message and one with type 0 read back alike.
 */
namespace tortador
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// 
    /// CSTowerResetlayerReq
    /// </summary>
    [Serializable, ProtoContract(Name="CSTowerResetlayerReq")]
    public class CSTowerResetlayerReq : IExtensible
    {
        private int _type;
        private IExtension extensionObject;

        ///<summary>
        //get or set type
        ///</summary>
        [ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
        /// Keeps unknown tags so they survive a read and rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
