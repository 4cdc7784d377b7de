/*
 * Defines protobuf-net contracts for ResEquipWashSuit rows and their list wrapper. Each row
 * carries five integer columns (ID, grade, number, addbuff, score) kept in EvalueInit holders and
 * three plain string columns. ResEquipWashSuitList carries the rows under tag 1. A loaded table is
 * the list wrapper filled by the serializer, and each integer is then reached through its holder's
 * m_value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

//洗练表
namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResEquipWashSuit")]
    public class ResEquipWashSuit : IExtensible
    {
        /// <summary>
        /// Each integer column has its own EvalueInit, created with the row, so the getter never
        /// meets a null holder. TwosComplement writes the int as a plain varint, so a negative
        /// value takes ten bytes in the data.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private EvalueInit _grade = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"grade", DataFormat = DataFormat.TwosComplement)]
        public int grade
        {
            get { return _grade.m_value; }
            set { _grade.m_value = value; }
        }
        private EvalueInit _number = new EvalueInit();
        [ProtoMember(3, IsRequired = true, Name = @"number", DataFormat = DataFormat.TwosComplement)]
        public int number
        {
            get { return _number.m_value; }
            set { _number.m_value = value; }
        }
        private EvalueInit _addbuff = new EvalueInit();
        [ProtoMember(4, IsRequired = true, Name = @"addbuff", DataFormat = DataFormat.TwosComplement)]
        public int addbuff
        {
            get { return _addbuff.m_value; }
            set { _addbuff.m_value = value; }
        }
        /// <summary>
        /// The string columns are plain fields with no holder and stay null until assigned or read
        /// from data.
        /// </summary>
        private string _describe;
        [ProtoMember(5, IsRequired = true, Name = @"describe", DataFormat = DataFormat.Default)]
        public string describe
        {
            get { return _describe; }
            set { _describe = value; }
        }
        private string _describeRemark;
        [ProtoMember(6, IsRequired = true, Name = @"describeRemark", DataFormat = DataFormat.Default)]
        public string describeRemark
        {
            get { return _describeRemark; }
            set { _describeRemark = value; }
        }
        private EvalueInit _score = new EvalueInit();
        [ProtoMember(7, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
        private string _icon;
        [ProtoMember(8, IsRequired = true, Name = @"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>
        /// Fields in the data whose tag matches no ProtoMember here are kept in this extension
        /// object, which protobuf-net creates on demand. This lets them survive a read and write
        /// round trip.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name = @"ResEquipWashSuitList")]
    public class ResEquipWashSuitList : IExtensible
    {

        /// <summary>
        /// The list has no setter, so the serializer fills this existing readonly instance rather
        /// than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResEquipWashSuit> _list = new global::System.Collections.Generic.List<ResEquipWashSuit>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<ResEquipWashSuit> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
