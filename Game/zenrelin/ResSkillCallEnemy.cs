/*
 * Describes one summon step inside a skill display: a monster id, a behaviour type, a start time
 * and duration, a start position value and a maximum count. ResSkillDisplay keeps these entries in
 * its CallEnemy list. Every field is an int in its own EvalueInit, read and written through
 * m_value.
 */
namespace zenrelin {
    //召唤怪物相关数据
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResSkillCallEnemy")]
    public class ResSkillCallEnemy : global::ProtoBuf.IExtensible {
        //怪物组中怪物ID
        private EvalueInit _id = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        //有几种类型，type=1时进入战斗，type=2时休闲
        private EvalueInit _type = new EvalueInit();
        /// <summary>
        /// Only the values 1 and 2 are described, but the setter accepts any int, so other type
        /// numbers load without error.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        //执行时间
        private EvalueInit _startTime = new EvalueInit();
        /// <summary>
        /// startTime and duration are stored independently; nothing here checks that the duration
        /// is positive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startTime {
            get { return _startTime.m_value; }
            set { _startTime.m_value = value; }
        }
        //执行持续时间
        private EvalueInit _duration = new EvalueInit();
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int duration {
            get { return _duration.m_value; }
            set { _duration.m_value = value; }
        }
        //开始位置
        private EvalueInit _startPos = new EvalueInit();
        /// <summary>
        /// This is a single int rather than a coordinate pair, so its meaning is decided by the
        /// code that reads it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"startPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startPos {
            get { return _startPos.m_value; }
            set { _startPos.m_value = value; }
        }
        //最大数量
        private EvalueInit _maxNum = new EvalueInit();
        /// <summary>
        /// No lower or upper bound is applied; a value of 0 is stored as it is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"maxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxNum {
            get { return _maxNum.m_value; }
            set { _maxNum.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
