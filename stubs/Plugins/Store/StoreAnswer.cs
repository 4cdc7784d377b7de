// Stand-in for the native store bridges' answer (not a store): like the native side, it answers by
// name on the game's root object, and the answer is always "not paid".
using UnityEngine;

public static class StoreAnswer
{
    public static void NotPaid(string method)
    {
        GameObject root = GameObject.Find("_GameRoot");
        if (root != null)
        {
            root.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        }
    }
}
