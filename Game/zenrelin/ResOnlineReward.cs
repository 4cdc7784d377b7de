/*
 * Defines protobuf-net message contracts for table rows and their lists: gem hole slots, weekly
 * hot entries, robot rates, loading texts, online rewards, shooting rewards and a score-based
 * award table. Each row type exposes its integers as properties that read and write the m_value of
 * a private EvalueInit field, while strings and nested messages sit in plain fields. Every list
 * wrapper holds one repeated field with tag 1, which protobuf-net fills by calling the getter and
 * adding to the returned list. NewHoleId and ResOnlineRewardID are two-part keys with value
 * equality, so rows can be looked up by content in hash-based collections.
 */
namespace zenrelin {
    /// <summary>
    /// Top-level container for ResGemsHoleItem rows; it adds nothing beyond the repeated list field
    /// and extension storage.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResGemsHoleList")]
    public class ResGemsHoleList : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Holds fields protobuf-net does not recognise, created on demand through
        /// GetExtensionObject, so a row read from newer data keeps those fields when written back.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Created once and never replaced; protobuf-net has no setter to call, so while reading it
        /// adds each decoded item to this same instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResGemsHoleItem> _list = new global::System.Collections.Generic.List<ResGemsHoleItem>();
        /// <summary>
        /// A repeated field with no IsRequired flag: an empty list writes nothing, and reading data
        /// with no tag 1 leaves the list empty rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResGemsHoleItem> list {
            get { return _list; }
        }

        /// <summary>
        /// Explicit IExtensible implementation that passes the field by ref, so the library can
        /// allocate the extension object on first use when createIfMissing is true and store it
        /// back here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Composite key of page and index, used as the ID of ResGemsHoleNewItem; it overrides both
    /// GetHashCode and Equals so two separately built instances with the same pair count as the
    /// same key.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="NewHoleId")]
    public class NewHoleId : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it holds the default 0.
        /// TwosComplement encodes it as a plain varint, so negative values take ten bytes on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int page {
            get { return _page.m_value; }
            set { _page.m_value = value; }
        }
            /// <summary>
            /// Initialised inline so the page property can read m_value straight after construction
            /// or deserialization without a null check.
            /// </summary>
            private EvalueInit _page = new EvalueInit();

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index {
            get { return _index.m_value; }
            set { _index.m_value = value; }
        }
            private EvalueInit _index = new EvalueInit();

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// Declaring the two-argument constructor removes the implicit parameterless one, so this
        /// empty constructor keeps one available for protobuf-net, which builds instances that way
        /// by default.
        /// </summary>
        public NewHoleId() {
        }
        /// <summary>
        /// The parameters share their names with the backing fields and shadow them here, so _page
        /// means the argument; assigning through the page and index properties still writes into
        /// the EvalueInit fields, because the setters see the fields.
        /// </summary>
        public NewHoleId(int _page, int _index) {
            page = _page;
            index = _index;
        }
        /// <summary>
        /// Combines both parts as page * 1000 + index; for page 3, index 12 the hash is 3012. Pairs
        /// such as (2, 0) and (1, 1000) share a hash, and Equals still tells them apart by
        /// comparing each part.
        /// </summary>
        public override int GetHashCode() {
            return page * 1000 + index;
        }
        /// <summary>
        /// Typed comparison that matches only when both page and index are equal; the object
        /// overload below screens out null before calling it.
        /// </summary>
        public bool Equals(NewHoleId obj) {
            return obj.page == this.page && obj.index == this.index;
        }
        /// <summary>
        /// Override used by Dictionary and HashSet when no typed comparer is given; it returns
        /// false for null and for anything that is not a NewHoleId.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            // The as cast gives null for an object of another type, which the next check turns
            // into false instead of a cast exception.
            var t = obj as NewHoleId;
            if (t == null) {
                return false;
            }
            return Equals(t);
        }
    }

    /// <summary>
    /// One gem hole entry keyed by a NewHoleId message, carrying a name, level, type and a repeated
    /// list of Item messages.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResGemsHoleNewItem")]
    public class ResGemsHoleNewItem : global::ProtoBuf.IExtensible {
        private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Stored as a nested message under tag 1 and rebuilt as a new NewHoleId when read, so
        /// lookups that use it as a key depend on NewHoleId's value equality, not on object
        /// identity.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NewHoleId ID {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Unlike the integer fields, this has no initialiser and stays null until set or read from
        /// data.
        /// </summary>
        private NewHoleId _ID;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Null until assigned or deserialized; with IsRequired it must be set before writing,
        /// because there is no value to emit for null.
        /// </summary>
        private string _name;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
            private EvalueInit _level = new EvalueInit();

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
            private EvalueInit _type = new EvalueInit();

        /// <summary>
        /// Optional repeated field under tag 5; it is filled in place like the other get-only lists
        /// and stays empty if the data has none.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = "item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Item> item {
            get { return _item; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Container for ResGemsHoleNewItem rows; key lookups come from building a collection over
    /// NewHoleId values, which this class does not do itself.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResGemsHoleNewList")]
    public class ResGemsHoleNewList : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<ResGemsHoleNewItem> _list = new global::System.Collections.Generic.List<ResGemsHoleNewItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResGemsHoleNewItem> list {
            get { return _list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Page-level row whose ID is a plain int rather than a NewHoleId, with a level and a repeated
    /// Item list under tag 3.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResGemsHolePageItem")]
    public class ResGemsHolePageItem : global::ProtoBuf.IExtensible {
        private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
            private EvalueInit _ID = new EvalueInit();

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
            private EvalueInit _level = new EvalueInit();

        [global::ProtoBuf.ProtoMember(3, Name = "item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Item> item {
            get { return _item; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Container for ResGemsHolePageItem rows under repeated tag 1.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResGemsHolePageList")]
    public class ResGemsHolePageList : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<ResGemsHolePageItem> _list = new global::System.Collections.Generic.List<ResGemsHolePageItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResGemsHolePageItem> list {
            get { return _list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two-part month and week identifier for weekly hot entries. It does not override Equals or
    /// GetHashCode, so two instances with equal fields are different keys in a dictionary.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResWeekHotID")]
    public class ResWeekHotID : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int month {
            get { return _month.m_value; }
            set { _month.m_value = value; }
        }
            private EvalueInit _month = new EvalueInit();

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "week", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int week {
            get { return _week.m_value; }
            set { _week.m_value = value; }
        }
            private EvalueInit _week = new EvalueInit();

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Weekly hot row pairing a ResWeekHotID message with a pushid integer.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResWeekHotItem")]
    public class ResWeekHotItem : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Declared without an initialiser, so ID is null until assigned or deserialized.
        /// </summary>
        private ResWeekHotID _ID;
        private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Nested message under tag 1; reading creates a new ResWeekHotID instance for each row.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResWeekHotID ID {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "pushid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pushid {
            get { return _pushid.m_value; }
            set { _pushid.m_value = value; }
        }
            private EvalueInit _pushid = new EvalueInit();

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Container for ResWeekHotItem rows under repeated tag 1.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResWeekHotList")]
    public class ResWeekHotList : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<ResWeekHotItem> _list = new global::System.Collections.Generic.List<ResWeekHotItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResWeekHotItem> list {
            get { return _list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Robot rate row made of eleven required integers, tags 1 to 11, each stored through its own
    /// EvalueInit field.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResRobotRate")]
    public class ResRobotRate : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
            private EvalueInit _ID = new EvalueInit();

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "PointsNeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PointsNeed {
            get { return _PointsNeed.m_value; }
            set { _PointsNeed.m_value = value; }
        }
            private EvalueInit _PointsNeed = new EvalueInit();

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "basicnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int basicnum {
            get { return _basicnum.m_value; }
            set { _basicnum.m_value = value; }
        }
            private EvalueInit _basicnum = new EvalueInit();

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "itemrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemrate {
            get { return _itemrate.m_value; }
            set { _itemrate.m_value = value; }
        }
            private EvalueInit _itemrate = new EvalueInit();

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "robot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int robot {
            get { return _robot.m_value; }
            set { _robot.m_value = value; }
        }
            private EvalueInit _robot = new EvalueInit();

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "robotrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int robotrate {
            get { return _robotrate.m_value; }
            set { _robotrate.m_value = value; }
        }
            private EvalueInit _robotrate = new EvalueInit();

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "itemmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemmax {
            get { return _itemmax.m_value; }
            set { _itemmax.m_value = value; }
        }
            private EvalueInit _itemmax = new EvalueInit();

        /// <summary>
        /// Carried as an int on the wire, not a bool, so any value that fits in an int round-trips
        /// unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "isapplytherule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isapplytherule {
            get { return _isapplytherule.m_value; }
            set { _isapplytherule.m_value = value; }
        }
            private EvalueInit _isapplytherule = new EvalueInit();

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = "dropId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dropId {
            get { return _dropId.m_value; }
            set { _dropId.m_value = value; }
        }
            private EvalueInit _dropId = new EvalueInit();

        /// <summary>
        /// Also an int, like isapplytherule; protobuf-net does not restrict its range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = "iscastbyrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iscastbyrank {
            get { return _iscastbyrank.m_value; }
            set { _iscastbyrank.m_value = value; }
        }
            private EvalueInit _iscastbyrank = new EvalueInit();

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = "rbItemrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rbItemrate {
            get { return _rbItemrate.m_value; }
            set { _rbItemrate.m_value = value; }
        }
            private EvalueInit _rbItemrate = new EvalueInit();

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Container for ResRobotRate rows under repeated tag 1.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResRobotRateList")]
    public class ResRobotRateList : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<ResRobotRate> _list = new global::System.Collections.Generic.List<ResRobotRate>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResRobotRate> list {
            get { return _list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Loading screen text row: an integer ID, two strings and three integers (rate, leveldown,
    /// levelup), all marked required.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResLoadingText")]
    public class ResLoadingText : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The two string backing fields have no initialiser and start as null.
        /// </summary>
        private string _title;
        private string _information;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
            /// <summary>
            /// Declared after the title and information fields but still tag 1; protobuf-net orders
            /// fields by tag number, not by where they are declared.
            /// </summary>
            private EvalueInit _ID = new EvalueInit();

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string title {
            get { return _title; }
            set { _title = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "information", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string information {
            get { return _information; }
            set { _information = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rate {
            get { return _rate.m_value; }
            set { _rate.m_value = value; }
        }
            private EvalueInit _rate = new EvalueInit();

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "leveldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leveldown {
            get { return _leveldown.m_value; }
            set { _leveldown.m_value = value; }
        }
            private EvalueInit _leveldown = new EvalueInit();

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "levelup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int levelup {
            get { return _levelup.m_value; }
            set { _levelup.m_value = value; }
        }
            private EvalueInit _levelup = new EvalueInit();

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Container for ResLoadingText rows under repeated tag 1.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResLoadingTextList")]
    public class ResLoadingTextList : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<ResLoadingText> _list = new global::System.Collections.Generic.List<ResLoadingText>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResLoadingText> list {
            get { return _list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Composite key of id and index for online reward rows, with the same value equality pattern
    /// as NewHoleId.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResOnlineRewardID")]
    public class ResOnlineRewardID : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
            private EvalueInit _id = new EvalueInit();

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index {
            get { return _index.m_value; }
            set { _index.m_value = value; }
        }
            private EvalueInit _index = new EvalueInit();

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Kept so protobuf-net can create an instance when reading the nested ID field, since the
        /// two-argument constructor below would otherwise be the only one.
        /// </summary>
        public ResOnlineRewardID() {
        }

        /// <summary>
        /// Stores the first argument, lv_, as id and the second, qua_, as index through the
        /// properties, so both land in the EvalueInit fields.
        /// </summary>
        public ResOnlineRewardID(int lv_, int qua_) {
            this.id = lv_;
            this.index = qua_;
        }

        /// <summary>
        /// Same scheme as NewHoleId: id 2, index 5 hashes to 2005. Equal keys always give equal
        /// hashes, because Equals compares the same two values.
        /// </summary>
        public override int GetHashCode() {
            return id * 1000 + index;
        }
        /// <summary>
        /// Compares the two parts only; reference identity plays no part, so a freshly built key
        /// matches a key read from data.
        /// </summary>
        public bool Equals(ResOnlineRewardID obj) {
            return obj.id == this.id && obj.index == this.index;
        }
        /// <summary>
        /// Entry point for hash-based collections; null and objects of other types return false
        /// before the typed overload runs.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            var t = obj as ResOnlineRewardID;
            if (t == null) {
                return false;
            }
            return Equals(t);
        }
    }

    /// <summary>
    /// Online reward row: a ResOnlineRewardID key, a repeated integer param list, a repeated Reward
    /// list, and required integers and strings for type, day, value, open day, name, rank,
    /// subtitle, description and start day.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResOnlineReward")]
    public class ResOnlineReward : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Reference fields with no initialisers; ID and the four strings are null until set or
        /// read.
        /// </summary>
        private ResOnlineRewardID _ID;
        private string _openday;
        private string _name;
        private string _subtitle;
        private string _describe;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Raw store for the param values. protobuf-net adds into it while reading, because the
        /// getter returns this list while it is empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _param = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Wrapper built from _param the first time param is read with values present; later reads
        /// return the wrapper's list.
        /// </summary>
        private EvalueListInt _paramEvalue = new EvalueListInt();
        /// <summary>
        /// Tag 2 is declared before tag 1 (ID further down); this has no effect on encoding, which
        /// follows tag numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> param {
            get {
                // While _param is empty the raw list itself is returned. This is the path
                // deserialization takes, so decoded values such as [5, 7] are added straight into
                // _param.
                if (_param.Count == 0) {
                    return _param;
                }
                // With values present, a new EvalueListInt is built from _param only while the
                // wrapper's own list is empty; once it holds values, it is reused on every later
                // read.
                if (_paramEvalue.m_value.Count == 0) {
                    _paramEvalue = new EvalueListInt(_param);
                }
                // After wrapping, callers and the serializer get the wrapper's list rather than
                // _param, so edits made through a list returned at this point go to the wrapper.
                return _paramEvalue.m_value;
            }
        }

        /// <summary>
        /// Rewards attached to the row under optional repeated tag 3; filled in place while
        /// reading.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Reward> _item = new global::System.Collections.Generic.List<Reward>();
        [global::ProtoBuf.ProtoMember(3, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Reward> item {
            get { return _item; }
        }

        /// <summary>
        /// Required nested key under tag 1. A dictionary keyed by it can be probed with new
        /// ResOnlineRewardID(id, index), because of the value equality on that class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResOnlineRewardID ID {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
            private EvalueInit _type = new EvalueInit();

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int day {
            get { return _day.m_value; }
            set { _day.m_value = value; }
        }
            private EvalueInit _day = new EvalueInit();

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value {
            get { return _value.m_value; }
            set { _value.m_value = value; }
        }
            private EvalueInit _value = new EvalueInit();

        /// <summary>
        /// A string rather than an integer, unlike day and fromday; its format is not checked here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "openday", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string openday {
            get { return _openday; }
            set { _openday = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = "rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank {
            get { return _rank.m_value; }
            set { _rank.m_value = value; }
        }
            private EvalueInit _rank = new EvalueInit();

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = "subtitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string subtitle {
            get { return _subtitle; }
            set { _subtitle = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = "describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string describe {
            get { return _describe; }
            set { _describe = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = "fromday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fromday {
            get { return _fromday.m_value; }
            set { _fromday.m_value = value; }
        }
            private EvalueInit _fromday = new EvalueInit();

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One entry in a shooting award table: an amount (num) and a rate, both required integers.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ShootAward")]
    public class ShootAward : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
            private EvalueInit _num = new EvalueInit();

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rate {
            get { return _rate.m_value; }
            set { _rate.m_value = value; }
        }
            private EvalueInit _rate = new EvalueInit();

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Shooting table row with an integer ID, a consume value and a repeated list of ShootAward
    /// entries.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResShoot")]
    public class ResShoot : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
            private EvalueInit _ID = new EvalueInit();

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "consume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int consume {
            get { return _consume.m_value; }
            set { _consume.m_value = value; }
        }
            private EvalueInit _consume = new EvalueInit();

        /// <summary>
        /// Filled in place by protobuf-net under tag 3; an empty award list writes nothing and
        /// reads back as empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ShootAward> _award = new global::System.Collections.Generic.List<ShootAward>();
        [global::ProtoBuf.ProtoMember(3, Name = @"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ShootAward> award {
            get { return _award; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Container for ResShoot rows under repeated tag 1.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResShootList")]
    public class ResShootList : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<ResShoot> _list = new global::System.Collections.Generic.List<ResShoot>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResShoot> list {
            get { return _list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Container for ResOnlineReward rows under repeated tag 1; each row's param list is wrapped on
    /// first read, as described on ResOnlineReward.param.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResOnlineRewardList")]
    public class ResOnlineRewardList : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<ResOnlineReward> _list = new global::System.Collections.Generic.List<ResOnlineReward>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResOnlineReward> list {
            get { return _list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Award row with ID, level, score and cheatscore integers and a repeated Item list of prizes.
    /// </summary>
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResHuanJingAward")]
    public class ResHuanJingAward : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<Item> _prizeitem = new global::System.Collections.Generic.List<Item>();
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
            private EvalueInit _ID = new EvalueInit();

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
            private EvalueInit _level = new EvalueInit();

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
            private EvalueInit _score = new EvalueInit();

        /// <summary>
        /// The only optional field in this row, tag 4, placed between required integers; an empty
        /// list writes nothing while the required integers around it are always written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = "prizeitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Item> prizeitem {
            get { return _prizeitem; }
        }

        /// <summary>
        /// Required integer under tag 5, written even when 0 because of IsRequired.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "cheatscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cheatscore {
            get { return _cheatscore.m_value; }
            set { _cheatscore.m_value = value; }
        }
            private EvalueInit _cheatscore = new EvalueInit();

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
