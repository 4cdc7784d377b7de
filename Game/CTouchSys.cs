
/// <summary>
/// Touch state shared by the fight screens.
/// </summary>
public class CTouchSys
{
    public static CTouchSys Instance = new CTouchSys();

    //QTE时相机是否看向目标
    public bool m_isCameraLookAtCreatureForQTE;
}
