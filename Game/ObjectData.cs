/*
 * Stores two integers and one string on a GameObject, fetched or created through one static
 * helper.
 */
using UnityEngine;


//为ngui的对象附加额外的数据

public class ObjectData : MonoBehaviour
{
    static public ObjectData GetOrAddObjectData(GameObject gb)
    {
        return TortaDorTools.GetOrAddComponent<ObjectData>(gb);
    }

    public int int1,int2;
    public string str;
}
