/*
 * A protobuf-net message holding two required strings, the original JSON and its signature, with
 * an extension store that keeps fields this class does not declare.
 */
using System;
using ProtoBuf;
namespace tortador
{
    /// <summary>
    ///  线上订单验证数据，用于和佛雷验证
    /// </summary>
    [Serializable, ProtoContract(Name = "flexion_payInfo")]
    public class flexion_payInfo : IExtensible
    {
        private string _orginJson;
        /// <summary>
        /// Tag 1 is part of the wire contract, so renumbering it breaks compatibility with peers
        /// reading this message.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "orginJson", DataFormat = DataFormat.Default)]
        public string orginJson
        {
            get
            {
                return this._orginJson;
            }
            set
            {
                _orginJson = value;
            }
        }
        private string _signature;
        /// <summary>
        /// Tag 2 must stay distinct from tag 1.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "signature", DataFormat = DataFormat.Default)]
        public string signature
        {
            get
            {
                return this._signature;
            }
            set
            {
                _signature = value;
            }
        }
        private IExtension extensionObject;
        /// <summary>
        /// The store is created only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
