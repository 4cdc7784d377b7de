/*
 * Fills a prefab's UI from prefab data: each label path gets the text of its text-table row, and
 * each texture path gets a texture from the static loader callback. Also loads a texture from a
 * URL into a UITexture asynchronously, and logs a message where an image bundle would be opened.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

namespace LocalPrefabData
{
    public class PrefabDataTools
    {
        public delegate Texture2D InitTexture2DCB(string textureName);
        /// <summary>
        /// Must be assigned before ApplyPrefabData runs, or every texture entry is skipped.
        /// </summary>
        public static InitTexture2DCB m_initTextureCB;

        public static void ApplyPrefabData(PrefabData pd, Transform root, ResourceSys rs)
        {
            foreach (KeyValuePair<string, int> pair in pd.labels)
            {
                Transform t = root.Find(pair.Key);
                ResText text = rs.GetEntry<ResTextList>(pair.Value) as ResText;
                // Entries whose path isn't found, whose text row is missing or whose node has no
                // UILabel are skipped silently.
                if (t != null && text != null && t.GetComponent<UILabel>() != null)
                {
                    t.GetComponent<UILabel>().text = text.text;
                }
            }
            foreach (KeyValuePair<string, string> pair in pd.textures)
            {
                Transform t = root.Find(pair.Key);
                if (t != null && t.GetComponent<UITexture>() != null && m_initTextureCB != null)
                {
                    t.GetComponent<UITexture>().mainTexture = m_initTextureCB(pair.Value);
                }
            }
        }

        /// <summary>
        /// The image bundle of the login pictures; there is none to open, pictures load one by one.
        /// </summary>
        public static void InitGbImgBundle(bool isLocal, bool isLogin)
        {
            CDebug.Log("no image bundle, local " + isLocal);
        }

        // path is a URL (file:// for a local file).
        public static void SetUITexture(string path, UITexture uiText)
        {
            // The texture is assigned later, in the load callback; a UITexture destroyed in the
            // meantime compares equal to null in Unity and is skipped.
            CABLoadSys.Instance.StartWWW(path, delegate(WWW www)
            {
                if (www != null && uiText != null)
                {
                    uiText.mainTexture = www.texture;
                }
            });
        }
    }
}
