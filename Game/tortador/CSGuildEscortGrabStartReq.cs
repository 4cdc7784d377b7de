/*
 * Defines a request of two required fields, an int type as tag 1 and a long opprid as tag 2, both
 * written by protobuf-net even when 0. The int and the long differ only in range; both go on the
 * wire as varints.
 */
namespace tortador
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// 
    /// CSGuildEscortGrabStartReq
    /// </summary>
    [Serializable, ProtoContract(Name="CSGuildEscortGrabStartReq")]
    public class CSGuildEscortGrabStartReq : IExtensible
    {
        private int _type;
        private long _opprid;
        private IExtension extensionObject;

        ///<summary>
        //get or set type
        ///</summary>
        [ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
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

        ///<summary>
        //get or set opprid
        ///</summary>
        [ProtoMember(2, IsRequired=true, Name="opprid", DataFormat=DataFormat.TwosComplement)]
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
        /// Lets protobuf-net store unrecognised tags in extensionObject so that they are written
        /// back out unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
