/*
 * Declares a protobuf-net contract for a row of per-level settings keyed by ID, and a ResVIPList
 * wrapper whose repeated tag 1 collects those rows in order. Most fields are integers held in
 * EvalueInit holders. guoguanReward goes through an EvalueFloat holder as a fixed four-byte float,
 * and headicon is a plain string. discount is a repeated integer field whose getter switches
 * between a raw list and an EvalueListInt holder. Tags run from 1 to 35 with no gaps, and every
 * single-valued field is marked required, so each one is written even when it holds its default.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VIP")]
  public partial class VIP : global::ProtoBuf.IExtensible
  {
    public VIP() {}
    
    /// <summary>
    /// Each holder is created with the row, so the integer accessors work on a new VIP before any
    /// data is read, returning whatever the holder starts with.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value;}
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// Tags follow declaration order from 1 to 35. A field added at the end of the class should
    /// take 36, which keeps that pattern and stays clear of tags already present in stored data.
    /// </summary>
    private EvalueInit _physicallimit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"physicallimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int physicallimit
    {
      get { return _physicallimit.m_value;}
      set { _physicallimit.m_value = value; }
    }
    private EvalueInit _sweeptickets = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sweeptickets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sweeptickets
    {
      get { return _sweeptickets.m_value;}
      set { _sweeptickets.m_value = value; }
    }
    private EvalueInit _goldentimes = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"goldentimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goldentimes
    {
      get { return _goldentimes.m_value;}
      set { _goldentimes.m_value = value; }
    }
    private EvalueInit _elitetimes = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"elitetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int elitetimes
    {
      get { return _elitetimes.m_value;}
      set { _elitetimes.m_value = value; }
    }
    private EvalueInit _arenatimes = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"arenatimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int arenatimes
    {
      get { return _arenatimes.m_value;}
      set { _arenatimes.m_value = value; }
    }
    private EvalueInit _sweeplocked = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"sweeplocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sweeplocked
    {
      get { return _sweeplocked.m_value;}
      set { _sweeplocked.m_value = value; }
    }
    private EvalueInit _tentimeslocked = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"tentimeslocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tentimeslocked
    {
      get { return _tentimeslocked.m_value;}
      set { _tentimeslocked.m_value = value; }
    }
    private EvalueInit _skillpoints = new EvalueInit();
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"skillpoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillpoints
    {
      get { return _skillpoints.m_value;}
      set { _skillpoints.m_value = value; }
    }
    private EvalueInit _shopopen = new EvalueInit();
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"shopopen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shopopen
    {
      get { return _shopopen.m_value;}
      set { _shopopen.m_value = value; }
    }
    private EvalueInit _maleavatarget = new EvalueInit();
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"maleavatarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maleavatarget
    {
      get { return _maleavatarget.m_value;}
      set { _maleavatarget.m_value = value; }
    }
    /// <summary>
    /// The binary format matches this field by tag 12, not by its name. Renaming the property
    /// therefore leaves stored data readable, while changing the tag does not.
    /// </summary>
    private EvalueInit _famaleavatargetget = new EvalueInit();
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"famaleavatargetget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int famaleavatargetget
    {
      get { return _famaleavatargetget.m_value;}
      set { _famaleavatargetget.m_value = value; }
    }
    private EvalueInit _pointneed = new EvalueInit();
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"pointneed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pointneed
    {
      get { return _pointneed.m_value;}
      set { _pointneed.m_value = value; }
    }
    private EvalueInit _onetimeslocked = new EvalueInit();
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"onetimeslocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int onetimeslocked
    {
      get { return _onetimeslocked.m_value;}
      set { _onetimeslocked.m_value = value; }
    }
    /// <summary>
    /// Unlike the integer fields, this value uses an EvalueFloat holder and FixedSize, so it always
    /// takes four bytes on the wire. A value such as 1.5 is stored exactly, while a fraction such
    /// as 0.1 is held as the nearest float.
    /// </summary>
    private EvalueFloat _guoguanReward = new EvalueFloat();
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"guoguanReward", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float guoguanReward
    {
      get { return _guoguanReward.m_value;}
      set { _guoguanReward.m_value = value; }
    }
    private EvalueInit _friendNum = new EvalueInit();
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"friendNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int friendNum
    {
      get { return _friendNum.m_value;}
      set { _friendNum.m_value = value; }
    }
    private EvalueInit _friendAssist = new EvalueInit();
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"friendAssist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int friendAssist
    {
      get { return _friendAssist.m_value;}
      set { _friendAssist.m_value = value; }
    }
    private EvalueInit _fishtimes = new EvalueInit();
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"fishtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fishtimes
    {
      get { return _fishtimes.m_value;}
      set { _fishtimes.m_value = value; }
    }
    private EvalueInit _vipgift = new EvalueInit();
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"vipgift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vipgift
    {
      get { return _vipgift.m_value;}
      set { _vipgift.m_value = value; }
    }
    /// <summary>
    /// headicon is a plain string with no holder, so it is null on a new VIP until it is set or
    /// read from tag 20.
    /// </summary>
    private string _headicon;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"headicon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headicon
    {
      get { return _headicon;}
      set { _headicon = value; }
    }
    private EvalueInit _flowertype = new EvalueInit();
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"flowertype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int flowertype
    {
      get { return _flowertype.m_value;}
      set { _flowertype.m_value = value; }
    }
    private EvalueInit _treasureopen = new EvalueInit();
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"treasureopen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int treasureopen
    {
      get { return _treasureopen.m_value;}
      set { _treasureopen.m_value = value; }
    }
		private EvalueInit _AutoSkillOpen = new EvalueInit();
		[global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"AutoSkillOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AutoSkillOpen
		{
			get { return _AutoSkillOpen.m_value;}
			set { _AutoSkillOpen.m_value = value; }
		}
		
		private EvalueInit _robtimes = new EvalueInit();
    /// <summary>
    /// 可购买的活动次数
		/// VIP购买挑战被截胡次数
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"robtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int robtimes
    {
      get { return _robtimes.m_value;}
      set { _robtimes.m_value = value; }
    }
		private EvalueInit _TaReset = new EvalueInit();
		/// <summary>
		/// 可重置的塔次数
		/// </summary>
		[global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"TaReset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TaReset
		{
			get { return _TaReset.m_value;}
			set { _TaReset.m_value = value; }
		}
		
		private EvalueInit _jingliTimes = new EvalueInit();
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"jingliTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int jingliTimes
    {
      get { return _jingliTimes.m_value;}
      set { _jingliTimes.m_value = value; }
    }
		private EvalueInit _escorttimes = new EvalueInit();
    /// <summary>
    /// 运镖间隔可购买
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"escorttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int escorttimes
    {
      get { return _escorttimes.m_value;}
      set { _escorttimes.m_value = value; }
    }
		/// <summary>
		/// _discount receives the raw values, and _discountEvalue is the holder whose list the
		/// getter hands out once values exist.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _discount = new global::System.Collections.Generic.List<int>();
		private EvalueListInt _discountEvalue = new EvalueListInt();
    /// <summary>
    /// discount is not marked required, so an empty list writes nothing, and each entry is a
    /// varint. Being getter-only, it is filled on deserialization through the getter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.RootHidden)]
    public global::System.Collections.Generic.List<int> discount
    {
      // When _discount is empty, the getter returns _discount itself, so items added through that
      // reference land in _discount. Once _discount has items, the getter returns
      // _discountEvalue.m_value instead, first building a new EvalueListInt from _discount
      // whenever that m_value is empty. For example, with _discount holding 90 and 80, the first
      // read finds m_value empty, builds the holder and returns its list. Later reads return that
      // same list while it stays non-empty, and if it is emptied, the next read builds a fresh
      // holder from _discount.
      get {
				if(_discount.Count == 0)
					return _discount;
				else
				{
					// The holder is rebuilt only when its list is empty. A non-empty holder list
					// is therefore kept and returned even if _discount gains or loses entries
					// afterwards.
					if(_discountEvalue.m_value.Count == 0)
					{
						_discountEvalue = new EvalueListInt(_discount);
					}
					return _discountEvalue.m_value; 
				}
			}
    }

		private EvalueInit _huanjingtimes = new EvalueInit();
		/// <summary>
		/// 幻境可购买
		/// </summary>
		[global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"huanjingtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int huanjingtimes
		{
			get { return _huanjingtimes.m_value;}
			set { _huanjingtimes.m_value = value; }
		}
		private EvalueInit _physicallimitquick = new EvalueInit();
		[global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"physicallimitquick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int physicallimitquick
		{
			get { return _physicallimitquick.m_value;}
			set { _physicallimitquick.m_value = value; }
		}

		private EvalueInit _fishquick = new EvalueInit();
		/// <summary>
		/// 钓鱼购买时间上限
		/// </summary>
		[global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"fishquick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fishquick
		{
			get { return _fishquick.m_value;}
			set { _fishquick.m_value = value; }
		}
		
		private EvalueInit _specialoffrefreshtimes = new EvalueInit();
		/// <summary>
		/// 特惠钻石可刷新
		/// </summary>
		[global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"specialoffrefreshtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int specialoffrefreshtimes
		{
			get { return _specialoffrefreshtimes.m_value;}
			set { _specialoffrefreshtimes.m_value = value; }
		}

		private EvalueInit _fieldnum = new EvalueInit();
		[global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"fieldnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fieldnum
		{
			get { return _fieldnum.m_value;}
			set { _fieldnum.m_value = value; }
		}
		
		private EvalueInit _refinequick = new EvalueInit();
		/// <summary>
		/// 洗练快速完成
		/// </summary>
		[global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"refinequick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int refinequick
		{
			get { return _refinequick.m_value;}
			set { _refinequick.m_value = value; }
		}
		
		private EvalueInit _doubleladder = new EvalueInit();
		/// <summary>
		/// VIP全服天梯1v1开启，领主等级要求VIP{0}.
		/// </summary>
		[global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"doubleladder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int doubleladder
		{
			get { return _doubleladder.m_value;}
			set { _doubleladder.m_value = value; }
		}

    /// <summary>
    /// Keeps fields read under tags this class does not declare and writes them back on
    /// serialization, so data carrying extra tags survives a round trip through VIP.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResVIPList")]
  public partial class ResVIPList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Deserializing this wrapper creates one VIP per tag 1 entry through the parameterless
    /// constructor and then fills that row's fields from its bytes.
    /// </summary>
    public ResVIPList() {}
    
    /// <summary>
    /// Rows are appended in wire order. Nothing here sorts them by ID or rejects duplicate IDs, so
    /// finding the row for a given level is left to the code that reads the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<VIP> _list = new global::System.Collections.Generic.List<VIP>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.RootHidden)]
    public global::System.Collections.Generic.List<VIP> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
