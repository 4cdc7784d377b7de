using UnityEngine;

/// <summary>
/// A player model that WindowRoot.InitPlayerPrefab put in a window.
/// </summary>
public class Playerprefab
{
    public GameObject m_player;
}
