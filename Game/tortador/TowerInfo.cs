/*
 * Holds one entry of three required ints, type, curr_layer and pass_highest_layer, under tags 1 to
 * 3, each written as a varint even when 0. SCTowerDataRsp keeps a list of these under its tag 8,
 * so each entry travels as a nested message inside that response.
 */
namespace tortador
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// 
    /// TowerInfo
    /// </summary>
    [Serializable, ProtoContract(Name="TowerInfo")]
    public class TowerInfo : IExtensible
    {
        /// <summary>
        /// Required, so unlike the optional type fields in the tower requests, a 0 here is still
        /// sent explicitly.
        /// </summary>
        private int _type;
        private int _curr_layer;
        private int _pass_highest_layer;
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
        //get or set curr_layer
        ///</summary>
        [ProtoMember(2, IsRequired=true, Name="curr_layer", DataFormat=DataFormat.TwosComplement)]
        public int curr_layer
        {
            get
            {
              return this._curr_layer;
            }
            set
            {
                this._curr_layer = value;
            }
        }

        ///<summary>
        //get or set pass_highest_layer
        ///</summary>
        [ProtoMember(3, IsRequired=true, Name="pass_highest_layer", DataFormat=DataFormat.TwosComplement)]
        public int pass_highest_layer
        {
            get
            {
              return this._pass_highest_layer;
            }
            set
            {
                this._pass_highest_layer = value;
            }
        }

        /// <summary>
        /// Keeps tags this class does not declare for when the entry is written again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
