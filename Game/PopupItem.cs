/// <summary>
/// A window queued on PopupWindowManager: p1 goes to WindowRoot.s_argc1 and p2 is the open state.
/// </summary>
public class PopupItem
{
    public TortaDorWindowEnum m_WindowEnum;
    public int p1;
    public int p2;
}
