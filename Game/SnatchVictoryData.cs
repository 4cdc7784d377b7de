/*
 * Holds a snatch victory's state, got flag, gold and item list.
 */
using System.Collections.Generic;

public class SnatchVictoryData
{
    public int state;
    public bool isGot;
    public int gold;
    public List<tortador.CSItem> items = new List<tortador.CSItem>();
}
