// Stand-in for NGUI's TypewriterEffect (not NGUI): the label's text shows at once; the effect ends
// on its next Update (or Finish) and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    public float delayOnNewLine;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mActive = true;

    public void ResetToBeginning() { mActive = true; }

    void Update() { if (mActive) Finish(); }

    public void Finish()
    {
        if (!mActive) return;
        mActive = false;
        EventDelegate.Execute(onFinished);
    }
}
