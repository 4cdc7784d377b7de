/// <summary>
/// States of the PVP player window.
/// </summary>
public enum PVPPlayerWindowState
{
    Observe_Status,
}
