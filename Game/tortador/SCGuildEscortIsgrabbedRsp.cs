/*
 * Holds a response with a single required bool flag under tag 1, which protobuf-net writes even
 * when false, so the reply states a value every time.
 */
namespace tortador
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// 
    /// SCGuildEscortIsgrabbedRsp
    /// </summary>
    [Serializable, ProtoContract(Name="SCGuildEscortIsgrabbedRsp")]
    public class SCGuildEscortIsgrabbedRsp : IExtensible
    {
        private bool _flag;
        private IExtension extensionObject;

        ///<summary>
        //get or set flag
        ///</summary>
        [ProtoMember(1, IsRequired=true, Name="flag", DataFormat=DataFormat.Default)]
        public bool flag
        {
            get
            {
              return this._flag;
            }
            set
            {
                this._flag = value;
            }
        }

        /// <summary>
        /// Returns the store, made on demand, where protobuf-net keeps tags not declared in this
        /// class.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
