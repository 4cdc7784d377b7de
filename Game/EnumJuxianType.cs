/// <summary>
/// Values are explicit, starting from zero.
/// </summary>
public enum EnumJuxianType
{
	EJT_Normal					= 0,	// 一般聚贤物品
	EJT_PveTeamWait				= 1,	// 组队副本等待界面
}
