/*
 * Flashes a highlight on its GameObject on demand. Awake adds a HighlightableObject with its
 * occluder on. OpenHighLighting swaps the occluder for flashing between the two colors at
 * flashingFrequency, and CloseHighLighting restores the occluder and stops flashing.
 */
using UnityEngine;

public class TortadorHighLightingCtrl : HighlightingController
{
    public Color flashingStartColor = new Color(1, 0.88235295f, 0, 1);
    public Color flashingEndColor = new Color(1, 0.88235295f, 0, 1);
    public float flashingFrequency = 2.0f;
    
    private void Awake()
    {
        this.ho = base.gameObject.AddComponent<HighlightableObject>();
        this.ho.OccluderOn();
    }
    
    public void OpenHighLighting()
    {
        this.ho.OccluderOff();
        this.ho.FlashingOn(flashingStartColor, flashingEndColor, flashingFrequency);
    }

    public void CloseHighLighting()
    {
        this.ho.OccluderOn();
        this.ho.FlashingOff();
    }
}
