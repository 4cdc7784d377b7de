using System.Collections.Generic;

namespace LocalPrefabData
{
    /// <summary>
    /// 预制体本地化数据 ("&lt;language&gt;_&lt;prefab&gt;.bytes", JSON): child path to ResTextList ID
    /// for labels, child path to texture name for UITextures.
    /// </summary>
    public class PrefabData
    {
        public Dictionary<string, int> labels = new Dictionary<string, int>();
        public Dictionary<string, string> textures = new Dictionary<string, string>();
    }
}
