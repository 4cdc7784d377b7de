/*
 * Describes one diamond item as a protobuf-net message of six int fields, each held in an
 * EvalueInit and reached through m_value. Fields 1 to 5 are required and always written, while
 * points is optional with a declared default of 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"DiamondItem")]
    public class DiamondItem : IExtensible
    {
        public DiamondItem() { }

        private EvalueInit _RMB = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"RMB", DataFormat = DataFormat.TwosComplement)]
        public int RMB
        {
            get { return _RMB.m_value; }
            set { _RMB.m_value = value; }
        }

        private EvalueInit _diamond = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"diamond", DataFormat = DataFormat.TwosComplement)]
        public int diamond
        {
            get { return _diamond.m_value; }
            set { _diamond.m_value = value; }
        }

        private EvalueInit _fRewardnum = new EvalueInit();
        [ProtoMember(3, IsRequired = true, Name = @"fRewardnum", DataFormat = DataFormat.TwosComplement)]
        public int fRewardnum
        {
            get { return _fRewardnum.m_value; }
            set { _fRewardnum.m_value = value; }
        }

        private EvalueInit _norRewardnum = new EvalueInit();
        [ProtoMember(4, IsRequired = true, Name = @"norRewardnum", DataFormat = DataFormat.TwosComplement)]
        public int norRewardnum
        {
            get { return _norRewardnum.m_value; }
            set { _norRewardnum.m_value = value; }
        }

        private EvalueInit _showRank = new EvalueInit();
        [ProtoMember(5, IsRequired = true, Name = @"showRank", DataFormat = DataFormat.TwosComplement)]
        public int showRank
        {
            get { return _showRank.m_value; }
            set { _showRank.m_value = value; }
        }

        private EvalueInit _points = new EvalueInit();
        /// <summary>
        /// DefaultValue(0) together with IsRequired false lets protobuf-net omit points from the
        /// output when it is 0. An input without field 6 never assigns it during reading.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"points", DataFormat = DataFormat.TwosComplement)]
        public int points
        {
            get { return _points.m_value; }
            set { _points.m_value = value; }
        }

        /// <summary>
        /// The extensionObject below stays null until protobuf-net asks with createIfMissing true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
