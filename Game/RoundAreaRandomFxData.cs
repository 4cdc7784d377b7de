using UnityEngine;

/// <summary>
/// The settings of a RoundAreaRandomFx, kept on its object by the scene data.
/// </summary>
public class RoundAreaRandomFxData : MonoBehaviour
{
    public GameObject FxObject;
    public int radius;
    public float time;
    public int init_num;
    public float delay;
    public float Interval = 1f;
    public float createFxDuration;
}
