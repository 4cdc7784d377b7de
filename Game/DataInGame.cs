/// <summary>
/// Shared in-game definitions: interaction icon kinds, chat channels, a wing-sign item record,
/// asset paths and movement constants, BBCode color tags and draw types.
/// </summary>
public enum ICON_TYPE
{
    NONE,
    PICK,
    TALK,
    EXIT
}
public delegate void CheckJoinAGameCB(string str);
public enum ChatMessageType
{
    None = 0,
    World,
    Area,
    Sociaty,
    Private,
    System,
    RTPVPRoom,
    PveTeam,
    RTPVP_3v3Area,
    RTPVP_3v3Team,
    TeamFuenben,
    TigerVsDragon,
    /// <summary>
    /// TigerVsDragon is implicitly 11, so the explicit 12, 13 and 14 continue the sequence without
    /// gaps.
    /// </summary>
    Computer = 12,
    Team = 13,
    Voice = 14,
}
/// <summary>
/// As a struct it is copied on assignment, so changing num on a copy leaves the original untouched.
/// </summary>
public struct CWingSignItem
{
    public int id;
    public int num;
    public string name;
}
public static class ConstData
{
    /// <summary>
    /// Both paths end with a slash so a model name can be appended directly.
    /// </summary>
    public const string PlayerModelPath = "Prefab/Player/Hero/";
    public const string PetModelPath = "Prefab/Pet/";
    public const string MOVE_JOYSTICK_NAME = "Move Joystick";
    public const int DefaultWeapon = 809000;
    public const float PlayerMoveSpeed = 6.525f;
    /// <summary>
    /// Each tag wraps a six-digit hex color in square brackets; the first eight names repeat their
    /// own hex digits.
    /// </summary>
    public static class TextColorBBCode
    {
        public const string cffe1ad = "[ffe1ad]";
        public const string cf6b202 = "[f6b202]";
        public const string c05d300 = "[05d300]";
        public const string cff0e0e = "[ff0e0e]";
        public const string c711500 = "[711500]";
        public const string ca1a1a1 = "[a1a1a1]";
        public const string c37c4ff = "[37c4ff]";
        public const string c06ff00 = "[06ff00]";

        public const string numGreen = "[19d42b]";
        public const string titleBlue = "[48b4f2]";
        public const string numRed = "[f51414]";

        public const string BB_TEXT_GREEN = "[4be432]";
        public const string BB_DESC_TEXT_BLUE = "[26d4df]";
    }
}
public enum DrawTypeEnum
{
    Gold_one,
    Gold_ten,
    Diamond_one,
    Diamond_ten_card,
    Diamond_ten_equip
}
