/*
 * A plain record that pairs a creature with batch and pass numbers.
 */
using UnityEngine;

public class GameTargerData
{
    public Creature m_creature;
    public int batch;
    public int pass;
    public GameTargerData ()
    {
    }
}
