/*
 * Carries a request of three integers that protobuf-net writes and reads by tag: type as tag 1,
 * gid as tag 2 and rid as tag 3. The tag numbers, not the property names, fix the wire layout, so
 * changing a tag breaks agreement with the peer.
 */
namespace tortador
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// 
    /// CSGuildEscortCarriageInfoReq
    /// </summary>
    [Serializable, ProtoContract(Name="CSGuildEscortCarriageInfoReq")]
    public class CSGuildEscortCarriageInfoReq : IExtensible
    {
        private int _type;
        /// <summary>
        /// Optional with DefaultValue 0: a gid of 0 is left out of the output, and a missing tag 2
        /// reads back as 0, so 0 and absent look the same.
        /// </summary>
        private int _gid;
        /// <summary>
        /// Same rule as gid, with a default of 0L for the 64-bit value.
        /// </summary>
        private long _rid;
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
        //get or set gid
        ///</summary>
        [ProtoMember(2, IsRequired=false, Name="gid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int gid
        {
            get
            {
              return this._gid;
            }
            set
            {
                this._gid = value;
            }
        }

        ///<summary>
        //get or set rid
        ///</summary>
        [ProtoMember(3, IsRequired=false, Name="rid", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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
        /// Keeps fields with undeclared tags in extensionObject, which is created only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
