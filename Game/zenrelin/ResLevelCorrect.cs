/*
 * Maps one level value to an integer correction coefficient, both read from protobuf data into
 * EvalueInit wrappers.
 */
namespace zenrelin {
    //等级差修正
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResLevelCorrect")]
    public class ResLevelCorrect : global::ProtoBuf.IExtensible {
        //服务器下发等级，PVE为怪物等级（副本id对应的怪物等级），PVP为玩家等级（1-100级）
        private EvalueInit _ID = new EvalueInit();
        /// <summary>
        /// The ID is stored without range checks, so values outside the PVE or PVP ranges described
        /// above still load.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        //等级修正参数
        private EvalueInit _coef = new EvalueInit();
        /// <summary>
        /// This is a plain int with no scale applied here; how it becomes a multiplier is left to
        /// the code that reads it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"coef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int coef {
            get { return _coef.m_value; }
            set { _coef.m_value = value; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
