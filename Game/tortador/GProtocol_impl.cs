/*
 * Declares protobuf-net message contracts for a duel feature; the classes hold no logic, only
 * fields that protobuf-net reads and writes by their ProtoMember tag numbers. Data flows through
 * nesting: SCGWarDuelEnter carries GWarDuelEnterGuild values and a list of GWarDuelHistoryFights,
 * each holding GWarDuelFight entries. SCGWarDuelFightPush and SCGWarDuelRoundRst reuse
 * GWarDuelFight in their lists. SCGWarDuelStatus nests three list levels down to
 * GWarDuelGropTurnPairStatus. Every class implements IExtensible, so unknown fields seen on read
 * are kept and written back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace tortador
{



[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCGWarDuelEnter")]
public partial class SCGWarDuelEnter : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Backs the required turn field (tag 1). TwosComplement writes a plain varint: 5 takes one
    /// byte, 300 takes two (0xAC 0x02), and any negative int takes ten bytes because it is
    /// sign-extended to 64 bits.
    /// </summary>
    private int _turn;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int turn
    {
        get { return _turn; }
        set { _turn = value; }
    }
    /// <summary>
    /// Round sits at tag 2 here and also in CSGWarDuelGetOpponents, CSGWarDuelFightOver and
    /// CSGWarDuelRoundRst. The matching tags pair naturally with those messages, but each class
    /// still decodes only its own contract.
    /// </summary>
    private int _round;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round
    {
        get { return _round; }
        set { _round = value; }
    }
    private int _screen;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "screen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int screen
    {
        get { return _screen; }
        set { _screen = value; }
    }
    private int _pos;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
        get { return _pos; }
        set { _pos = value; }
    }
    /// <summary>
    /// A required nested message, written length-delimited under key byte 42, which is (5 &lt;&lt;
    /// 3) | 2. There is no initializer, so a freshly built instance holds null here until a caller
    /// assigns a GWarDuelEnterGuild.
    /// </summary>
    private GWarDuelEnterGuild _ours;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "ours", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GWarDuelEnterGuild ours
    {
        get { return _ours; }
        set { _ours = value; }
    }
    /// <summary>
    /// Optional, and DefaultValue(null) makes null the "do not write" value. A message sent without
    /// opponents deserializes with this left null, so readers must check for null before using it.
    /// </summary>
    private GWarDuelEnterGuild _opponents;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "opponents", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public GWarDuelEnterGuild opponents
    {
        get { return _opponents; }
        set { _opponents = value; }
    }
    /// <summary>
    /// The list is readonly and created with the instance, so it is never null; callers fill it
    /// with Add. protobuf-net appends decoded items to the existing list, so merging into a used
    /// instance adds to old entries instead of replacing them. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GWarDuelHistoryFights> _historyFights = new global::System.Collections.Generic.List<GWarDuelHistoryFights>();
    [global::ProtoBuf.ProtoMember(7, Name="historyFights", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelHistoryFights> historyFights
    {
        get { return _historyFights; }
    }

    /// <summary>
    /// Holds fields that this contract does not know, captured on read and written back on
    /// serialize, so data from a longer schema can round-trip. The explicit GetExtensionObject
    /// hands protobuf-net this slot by ref; with createIfMissing false it can return null, and with
    /// true it creates the store on first use.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GWarDuelHistoryFights")]
public partial class GWarDuelHistoryFights : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Tags the group of fights below it with a required round number, written even when it is 0.
    /// One SCGWarDuelEnter can carry several of these, one per entry in historyFights.
    /// </summary>
    private int _round;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round
    {
        get { return _round; }
        set { _round = value; }
    }
    /// <summary>
    /// The GWarDuelFight records for this round. A round with no fights is legal and writes only
    /// the round field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GWarDuelFight> _fights = new global::System.Collections.Generic.List<GWarDuelFight>();
    [global::ProtoBuf.ProtoMember(2, Name="fights", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelFight> fights
    {
        get { return _fights; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSGWarDuelLeave")]
public partial class CSGWarDuelLeave : global::ProtoBuf.IExtensible
{

    /// <summary>
    /// A message with no declared fields: it serializes to zero bytes unless extension data was
    /// captured, so only its type, chosen outside this class, carries meaning.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCGWarDuelLeave")]
public partial class SCGWarDuelLeave : global::ProtoBuf.IExtensible
{

    /// <summary>
    /// Also field-less and zero bytes on the wire when no extension data is held.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSGWarDuelGetOpponents")]
public partial class CSGWarDuelGetOpponents : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// The two required ints reuse tags 1 and 2, the same tags used by SCGWarDuelEnter for turn and
    /// round, so values copied between the two keep the same wire layout.
    /// </summary>
    private int _turn;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int turn
    {
        get { return _turn; }
        set { _turn = value; }
    }
    private int _round;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round
    {
        get { return _round; }
        set { _round = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCGWarDuelGetOpponents")]
public partial class SCGWarDuelGetOpponents : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// A required int written even when 0. The code places no limit on its values; any int
    /// round-trips, with negatives costing ten bytes as TwosComplement varints.
    /// </summary>
    private int _is_in_fight;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "is_in_fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int is_in_fight
    {
        get { return _is_in_fight; }
        set { _is_in_fight = value; }
    }
    /// <summary>
    /// A long varint under TwosComplement: values below 128 take one byte, and a negative value
    /// takes ten bytes.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
        get { return _rid; }
        set { _rid = value; }
    }
    /// <summary>
    /// Optional nested ExpeditionOpponent; when it is null nothing is written and a reader gets
    /// null back, so callers must test for it.
    /// </summary>
    private ExpeditionOpponent _detail;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public ExpeditionOpponent detail
    {
        get { return _detail; }
        set { _detail = value; }
    }
    /// <summary>
    /// The initializer matches DefaultValue(""), so an unset field is not written and an absent
    /// field reads back as the same empty value; empty and absent cannot be told apart.
    /// </summary>
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string zname
    {
        get { return _zname; }
        set { _zname = value; }
    }
    /// <summary>
    /// Optional with DefaultValue(0): a zid of 0 is skipped on write and an absent zid reads as 0,
    /// so 0 and "not sent" look the same to the receiver.
    /// </summary>
    private int _zid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int zid
    {
        get { return _zid; }
        set { _zid = value; }
    }
    /// <summary>
    /// Like zname: an empty ip is skipped on write and reads back empty.
    /// </summary>
    private string _ip = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string ip
    {
        get { return _ip; }
        set { _ip = value; }
    }
    /// <summary>
    /// Port 0 is not written and reads back as 0 when absent. The field is a plain int, so nothing
    /// here limits it to any range.
    /// </summary>
    private int _port;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int port
    {
        get { return _port; }
        set { _port = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSGWarDuelFightOver")]
public partial class CSGWarDuelFightOver : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Turn, round and is_win are all required, so all three appear on the wire even when they are
    /// 0.
    /// </summary>
    private int _turn;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int turn
    {
        get { return _turn; }
        set { _turn = value; }
    }
    private int _round;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round
    {
        get { return _round; }
        set { _round = value; }
    }
    /// <summary>
    /// A required int, not a bool, so any int value round-trips unchanged; the class itself does
    /// nothing to check or map it.
    /// </summary>
    private int _is_win;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "is_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int is_win
    {
        get { return _is_win; }
        set { _is_win = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCGWarDuelFightOver")]
public partial class SCGWarDuelFightOver : global::ProtoBuf.IExtensible
{

    /// <summary>
    /// Another field-less message that encodes to zero bytes unless extension data was kept.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GWarDuelFight")]
public partial class GWarDuelFight : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Fields 1 to 6 (the two rids, two names, winner and fight_score) are required and always
    /// written; fields 7 to 15 are optional and skipped when they hold their defaults. Red and
    /// black sides mirror each other field for field.
    /// </summary>
    private long _red_rid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "red_rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long red_rid
    {
        get { return _red_rid; }
        set { _red_rid = value; }
    }
    /// <summary>
    /// Required string with no initializer, so a new instance holds null here until it is set,
    /// unlike the optional zname strings, which start empty.
    /// </summary>
    private string _red_name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "red_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string red_name
    {
        get { return _red_name; }
        set { _red_name = value; }
    }
    private long _black_rid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "black_rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long black_rid
    {
        get { return _black_rid; }
        set { _black_rid = value; }
    }
    private string _black_name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "black_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string black_name
    {
        get { return _black_name; }
        set { _black_name = value; }
    }
    /// <summary>
    /// A required plain int; the class attaches no meaning to its values and keeps any int the
    /// sender writes.
    /// </summary>
    private int _winner;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "winner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int winner
    {
        get { return _winner; }
        set { _winner = value; }
    }
    private int _fight_score;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "fight_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight_score
    {
        get { return _fight_score; }
        set { _fight_score = value; }
    }
    /// <summary>
    /// This and the following optional ints (black_job, red_score, black_score, time) all use
    /// DefaultValue(0), so a 0 is never written and an absent field reads back as 0.
    /// </summary>
    private int _red_job;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "red_job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int red_job
    {
        get { return _red_job; }
        set { _red_job = value; }
    }
    private int _black_job;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "black_job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int black_job
    {
        get { return _black_job; }
        set { _black_job = value; }
    }
    private int _red_score;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "red_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int red_score
    {
        get { return _red_score; }
        set { _red_score = value; }
    }
    private int _black_score;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "black_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int black_score
    {
        get { return _black_score; }
        set { _black_score = value; }
    }
    /// <summary>
    /// Stored as an int with TwosComplement; a value of 0 is dropped from the output like the other
    /// optional ints.
    /// </summary>
    private int _time;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int time
    {
        get { return _time; }
        set { _time = value; }
    }
    /// <summary>
    /// The zname and zid fields for both sides use empty-string and zero defaults, so those values
    /// are not written and absent fields decode to them.
    /// </summary>
    private string _red_zname = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = "red_zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string red_zname
    {
        get { return _red_zname; }
        set { _red_zname = value; }
    }
    private int _red_zid;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = "red_zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int red_zid
    {
        get { return _red_zid; }
        set { _red_zid = value; }
    }
    private string _black_zname = "";
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = "black_zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string black_zname
    {
        get { return _black_zname; }
        set { _black_zname = value; }
    }
    private int _black_zid;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = "black_zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int black_zid
    {
        get { return _black_zid; }
        set { _black_zid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCGWarDuelFightPush")]
public partial class SCGWarDuelFightPush : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Round and both scores are required and always written, while rst may be empty and then adds
    /// no bytes.
    /// </summary>
    private int _round;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round
    {
        get { return _round; }
        set { _round = value; }
    }
    private int _red_score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "red_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int red_score
    {
        get { return _red_score; }
        set { _red_score = value; }
    }
    private int _black_score;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "black_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int black_score
    {
        get { return _black_score; }
        set { _black_score = value; }
    }
    /// <summary>
    /// Readonly and never null; deserializing appends GWarDuelFight entries, so reusing one
    /// instance across several messages gathers results from all of them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GWarDuelFight> _rst = new global::System.Collections.Generic.List<GWarDuelFight>();
    [global::ProtoBuf.ProtoMember(4, Name="rst", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelFight> rst
    {
        get { return _rst; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSGWarDuelRoundRst")]
public partial class CSGWarDuelRoundRst : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Same two required fields and tags as CSGWarDuelGetOpponents, so the two classes share a wire
    /// layout even though they are separate types.
    /// </summary>
    private int _turn;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int turn
    {
        get { return _turn; }
        set { _turn = value; }
    }
    private int _round;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round
    {
        get { return _round; }
        set { _round = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCGWarDuelRoundRst")]
public partial class SCGWarDuelRoundRst : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Shaped like SCGWarDuelFightPush without round, but the tags shift: red_score is tag 1 here
    /// and tag 2 there, so bytes from one cannot be parsed as the other.
    /// </summary>
    private int _red_score;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "red_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int red_score
    {
        get { return _red_score; }
        set { _red_score = value; }
    }
    private int _black_score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "black_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int black_score
    {
        get { return _black_score; }
        set { _black_score = value; }
    }
    /// <summary>
    /// Same list handling as rst in SCGWarDuelFightPush: readonly, appended on read, and omitted
    /// from the output when empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GWarDuelFight> _rst = new global::System.Collections.Generic.List<GWarDuelFight>();
    [global::ProtoBuf.ProtoMember(3, Name="rst", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelFight> rst
    {
        get { return _rst; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSGWarDuelStatus")]
public partial class CSGWarDuelStatus : global::ProtoBuf.IExtensible
{

    /// <summary>
    /// Field-less request; its bytes are empty unless extension data is present.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GWarDuelGropTurnPairStatus")]
public partial class GWarDuelGropTurnPairStatus : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Red and black here are required int fields, while GWarDuelFight stores its rids as long;
    /// values copied from a long rid into these fields would need a narrowing cast.
    /// </summary>
    private int _red;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "red", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int red
    {
        get { return _red; }
        set { _red = value; }
    }
    private int _black;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "black", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int black
    {
        get { return _black; }
        set { _black = value; }
    }
    private int _winner;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "winner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int winner
    {
        get { return _winner; }
        set { _winner = value; }
    }
    /// <summary>
    /// Required string fields with no initializer, so they hold null until set; the later zname
    /// strings start empty instead.
    /// </summary>
    private string _red_name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "red_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string red_name
    {
        get { return _red_name; }
        set { _red_name = value; }
    }
    private string _black_name;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "black_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string black_name
    {
        get { return _black_name; }
        set { _black_name = value; }
    }
    /// <summary>
    /// Optional scores default to 0, so a 0 score is omitted and reads back as 0 when missing.
    /// </summary>
    private int _red_score;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "red_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int red_score
    {
        get { return _red_score; }
        set { _red_score = value; }
    }
    private int _black_score;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "black_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int black_score
    {
        get { return _black_score; }
        set { _black_score = value; }
    }
    private string _red_zname = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "red_zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string red_zname
    {
        get { return _red_zname; }
        set { _red_zname = value; }
    }
    private int _red_zid;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "red_zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int red_zid
    {
        get { return _red_zid; }
        set { _red_zid = value; }
    }
    private string _black_zname = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "black_zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string black_zname
    {
        get { return _black_zname; }
        set { _black_zname = value; }
    }
    private int _black_zid;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "black_zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int black_zid
    {
        get { return _black_zid; }
        set { _black_zid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GWarDuelGropTurnStatus")]
public partial class GWarDuelGropTurnStatus : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Innermost list of the status tree: each entry describes one red/black pair. It is readonly
    /// and filled by Add or by deserialization appending.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GWarDuelGropTurnPairStatus> _status = new global::System.Collections.Generic.List<GWarDuelGropTurnPairStatus>();
    [global::ProtoBuf.ProtoMember(1, Name="status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelGropTurnPairStatus> status
    {
        get { return _status; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GWarDuelTurnStatus")]
public partial class GWarDuelTurnStatus : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Middle level: each turn holds groups, and each group holds pair statuses.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GWarDuelGropTurnStatus> _groups = new global::System.Collections.Generic.List<GWarDuelGropTurnStatus>();
    [global::ProtoBuf.ProtoMember(1, Name="groups", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelGropTurnStatus> groups
    {
        get { return _groups; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCGWarDuelStatus")]
public partial class SCGWarDuelStatus : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Top of a three-level tree. For example, 2 turns with 3 groups each and 4 pairs per group
    /// yield 2 × 3 × 4 = 24 GWarDuelGropTurnPairStatus objects after one decode. Any level may be
    /// empty, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GWarDuelTurnStatus> _turns = new global::System.Collections.Generic.List<GWarDuelTurnStatus>();
    [global::ProtoBuf.ProtoMember(1, Name="turns", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelTurnStatus> turns
    {
        get { return _turns; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CSGWarDuelResult")]
public partial class CSGWarDuelResult : global::ProtoBuf.IExtensible
{

    /// <summary>
    /// Field-less request; it encodes to zero bytes unless it carries extension data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
