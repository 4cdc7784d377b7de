namespace GameCmd
{
    /// <summary>
    /// Scene server to client command ids; the client names the type but reads none of them.
    /// </summary>
    public enum scene_to_client
    {
    }
}
