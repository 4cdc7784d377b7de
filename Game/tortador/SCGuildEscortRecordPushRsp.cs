/*
 * Carries a pushed message of an optional int flag under tag 1 and a required GuildEscortRecord
 * under tag 7. The tags jump from 1 to 7; only the numbers matter on the wire, so the gap has no
 * effect on encoding.
 */
namespace tortador
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// 
    /// SCGuildEscortRecordPushRsp
    /// </summary>
    [Serializable, ProtoContract(Name="SCGuildEscortRecordPushRsp")]
    public class SCGuildEscortRecordPushRsp : IExtensible
    {
        /// <summary>
        /// Left out of the output when 0, because of DefaultValue 0.
        /// </summary>
        private int _flag;
        /// <summary>
        /// Nested message, null until set or read; written as a length-prefixed sub-message under
        /// tag 7.
        /// </summary>
        private GuildEscortRecord _record;
        private IExtension extensionObject;

        ///<summary>
        //get or set flag
        ///</summary>
        [ProtoMember(1, IsRequired=false, Name="flag", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int flag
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

        ///<summary>
        //get or set record
        ///</summary>
        [ProtoMember(7, IsRequired=true, Name="record", DataFormat=DataFormat.Default)]
        public GuildEscortRecord record
        {
            get
            {
              return this._record;
            }
            set
            {
                this._record = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
