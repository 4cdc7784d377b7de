/*
 * Declares a protobuf-net contract for task records and a container that holds many of them. Each
 * record combines required strings, required integers kept in EvalueInit wrappers, a repeated list
 * of RateDropItem messages, and two optional integers that are written only when they are nonzero.
 * The container exposes a getter-only list, and protobuf-net appends one decoded Task to it per
 * occurrence of tag 1. Fields with undeclared tags are kept in each class's extension object.
 */
namespace zenrelin
{
	using global::System;
	using global::System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.Xml.Serialization;
    #region Messages
    /// <summary>
    /// The type is named Task inside zenrelin, so a file that also imports System.Threading.Tasks
    /// sees two Task types and must qualify one of them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Task")]
    public class Task : global::ProtoBuf.IExtensible
    {
        #region constructor
        public Task()
        {

        }
        #endregion
        #region properties
        /// <summary>
        /// Like every int here, ID goes through an EvalueInit that must exist before either
        /// accessor runs.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                get { return (int)_ID.m_value; }
                set { _ID.m_value = value; }
            }

        /// <summary>
        /// The string members taskName, taskInformation, taskicon and tasktitle are all required
        /// plain fields, and each is null until it is assigned or decoded.
        /// </summary>
        private string _taskName;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"taskName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string taskName
            {
                get { return _taskName; }
                set { _taskName = value; }
            }

        private string _taskInformation;
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"taskInformation", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string taskInformation
            {
                get { return _taskInformation; }
                set { _taskInformation = value; }
            }

        private EvalueInit _type = new EvalueInit();
            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return (int)_type.m_value; }
                set { _type.m_value = value; }
            }

        private EvalueInit _dtype = new EvalueInit();
            [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"dtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int dtype
            {
                get { return (int)_dtype.m_value; }
                set { _dtype.m_value = value; }
            }

        private EvalueInit _pretask = new EvalueInit();
            [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"pretask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int pretask
            {
                get { return (int)_pretask.m_value; }
                set { _pretask.m_value = value; }
            }

        private EvalueInit _appearLevel = new EvalueInit();
            [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"appearLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int appearLevel
            {
                get { return (int)_appearLevel.m_value; }
                set { _appearLevel.m_value = value; }
            }

        private EvalueInit _completeType = new EvalueInit();
            [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"completeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int completeType
            {
                get { return (int)_completeType.m_value; }
                set { _completeType.m_value = value; }
            }

        private EvalueInit _completeTimes = new EvalueInit();
            [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"completeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int completeTimes
            {
                get { return (int)_completeTimes.m_value; }
                set { _completeTimes.m_value = value; }
            }

        private EvalueInit _param_1 = new EvalueInit();
            [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"param_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int param_1
            {
                get { return (int)_param_1.m_value; }
                set { _param_1.m_value = value; }
            }

        private EvalueInit _param_2 = new EvalueInit();
            [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"param_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int param_2
            {
                get { return (int)_param_2.m_value; }
                set { _param_2.m_value = value; }
            }

        /// <summary>
        /// Rewards are nested RateDropItem messages. protobuf-net creates each one and adds it
        /// here, so the list keeps encoded order and is empty for a task that has no rewards.
        /// </summary>
        private readonly List<RateDropItem> _reward = new List<RateDropItem>();
            [global::ProtoBuf.ProtoMember(12, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<RateDropItem> reward
            {
                get { return _reward; }
            }

        private EvalueInit _skip = new EvalueInit();
            [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"skip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int skip
            {
                get { return (int)_skip.m_value; }
                set { _skip.m_value = value; }
            }

        private string _taskicon;
            [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"taskicon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string taskicon
            {
                get { return _taskicon; }
                set { _taskicon = value; }
            }

        private EvalueInit _active = new EvalueInit();
            [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int active
            {
                get { return (int)_active.m_value; }
                set { _active.m_value = value; }
            }

        private string _tasktitle;
            [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"tasktitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string tasktitle
            {
                get { return _tasktitle; }
                set { _tasktitle = value; }
            }

        private EvalueInit _priority = new EvalueInit();
            [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int priority
            {
                get { return (int)_priority.m_value; }
                set { _priority.m_value = value; }
            }

        /// <summary>
        /// levelid is optional with a default of 0. A value of 0 is not written, and when the tag
        /// is missing the setter is not run, so the fresh EvalueInit's content remains.
        /// </summary>
        private EvalueInit _levelid = new EvalueInit();
            [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"levelid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [System.ComponentModel.DefaultValue((int)0)]
            public int levelid
            {
                get { return (int)_levelid.m_value; }
                set { _levelid.m_value = value; }
            }

        /// <summary>
        /// Uses the same optional handling as levelid, so writing 0 and leaving the tag out produce
        /// the same encoded bytes.
        /// </summary>
        private EvalueInit _levelcolor = new EvalueInit();
            [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"levelcolor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [System.ComponentModel.DefaultValue((int)0)]
            public int levelcolor
            {
                get { return (int)_levelcolor.m_value; }
                set { _levelcolor.m_value = value; }
            }

        /// <summary>
        /// Unknown fields, including any numbered above 19, are kept here so that re-encoding a
        /// Task passes them through.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    
    }
  
    /// <summary>
    /// Container for task records; decoding it yields one Task per occurrence of repeated tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResTaskList")]
    public class ResTaskList : global::ProtoBuf.IExtensible
    {
        #region constructor
        public ResTaskList()
        {

        }
        #endregion
        #region properties
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net fills this instance with Add. It
        /// starts empty when a container is constructed.
        /// </summary>
        private readonly List<Task> _list = new List<Task>();
            [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<Task> list
            {
                get { return _list; }
            }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    
    }
    #endregion
    
   
}
