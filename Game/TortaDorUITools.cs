/*
 * Static helpers for an NGUI interface: they find transforms by name or by slash path, fill
 * sprites, labels and rating rows, measure the bounds of a widget tree, dress item cells with
 * quality frames, gem and rune effects, pick the atlas that holds a sprite name, build
 * colour-tagged attribute text, place the joystick and test mouse clicks against UI colliders.
 * Most setters follow one path: locate the node with GetTrans, take a UISprite or UILabel from the
 * node or its children, then assign a value. Item-cell code relies on child nodes named "icon",
 * "light", "fx_root" and "fx_fuwen_root", creates them on first use and finds them again by name
 * on later calls. CheckAtlas must run before a sprite name is assigned, so that the name resolves
 * against an atlas that contains it. All searches share the static queue m_transQueue, so one
 * search must finish before the next one starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Every member shown is static, so the class holds no per-instance state even though it derives
/// from MonoBehaviour.
/// </summary>
public class TortaDorUITools : MonoBehaviour
{
    #region BaseUI
    /// <summary>
    /// Work queue shared by every GetTransOld call. It is cleared at the start of each search, so
    /// leftovers from a search that returned early do no harm.
    /// </summary>
    private static Queue<Transform> m_transQueue = new Queue<Transform>();
    /// <summary>
    /// Breadth-first search of the descendants of parentTrans, not parentTrans itself, for the
    /// first node whose name matches exactly. A shallower match wins over a deeper one, and at
    /// equal depth the earlier child index wins. Example: parent has child A, which holds a node
    /// "icon", and child B, which is itself named "icon"; B is returned because it is one level
    /// higher. Returns null when nothing matches or parentTrans is null.
    /// </summary>
    public static Transform GetTransOld(Transform parentTrans, string needTransName)
    {
        // A previous search that found its target returns with nodes still queued, so the queue is
        // emptied before the new root goes in.
        m_transQueue.Clear();
        if (parentTrans == null)
        {
            return null;
        }
        m_transQueue.Enqueue(parentTrans);
        Transform node = null;
        while (m_transQueue.Count > 0)
        {
            node = m_transQueue.Dequeue();
            for (int i = 0; i < node.childCount; i++)
            {
                Transform child = node.GetChild(i);
                // string.Equals compares ordinally and is case-sensitive, so "Icon" does not match
                // "icon".
                if (child.name.Equals(needTransName))
                {
                    return child;
                }
                m_transQueue.Enqueue(child);
            }
        }
        return null;
    }
    /// <summary>
    /// Resolves a slash-separated path one segment at a time, and each segment is found by
    /// breadth-first search under the previous match. Segments therefore need not be direct
    /// children: "a/b" finds the first "a" anywhere below parentTrans, then the first "b" anywhere
    /// below that. Returns null if either argument is null or if any segment fails to match.
    /// </summary>
    public static Transform GetTrans(Transform parentTrans, string path)
    {
        if (path == null || parentTrans == null)
        {
            return null;
        }
        Transform tran = parentTrans;

        string[] nodes = path.Split('/');
        for (int i = 0; i < nodes.Length; i++)
        {
            tran = GetTransOld(tran, nodes[i]);

            if (tran == null)
            {
                return null;
            }
            // The node matching the last segment is the result; earlier segments only narrow the
            // subtree for the next search.
            if (i == nodes.Length - 1)
            {
                return tran;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds a UISprite on the node itself, falling back to the first one GetComponentInChildren
    /// returns, and sets its sprite name. The name is used as given, with no atlas check; LoadIcon
    /// is the variant that switches atlas first.
    /// </summary>
    public static void SetSprite(Transform trans, string name)
    {
        NGUITools.GetActive(trans.gameObject);
        UISprite uiSprite = trans.GetComponent<UISprite>();
        if (uiSprite == null)
        {
            uiSprite = trans.GetComponentInChildren<UISprite>();
        }
        uiSprite.spriteName = name;
    }

    /// <summary>
    /// A null transform is logged and ignored. The label is taken from the node, or else from the
    /// first UILabel among its children, and inactive children count here because of the true
    /// argument.
    /// </summary>
    public static void SetLabel(Transform trans, string txt)
    {
        if (trans == null)
        {
            CDebug.LogError("[Transform is null]");
            return;
        }
        NGUITools.GetActive(trans.gameObject);
        UILabel uiLabel = trans.GetComponent<UILabel>();
        if (uiLabel == null)
        {
            UILabel[] uilabel = trans.GetComponentsInChildren<UILabel>(true);
            if (uilabel.Length > 0)
            {
                uiLabel = uilabel[0];
            }

        }
        // Reached when neither the node nor any descendant carries a UILabel; the text is dropped
        // after logging.
        if (uiLabel == null)
        {
            CDebug.LogError(trans.name + "[Does not have UILabel component]");
            return;
        }
        //处理内容下\n显示的问题
        txt = txt.Replace("\\n", "\n");
        // The backslash-n replacement runs first, so the Arabic fixer receives real line breaks
        // rather than the two-character sequence.
        txt = TortadorArabFixer.ArabicTextFix.FixArabText(txt);

        uiLabel.text = txt;
    }

    //设置int字段
    public static void SetLabel(Transform trans, int _int)
    {
        // Formats the number with int.ToString and forwards it to the string overload, so the same
        // newline and Arabic processing applies.
        SetLabel(trans, _int.ToString());
    }
    /// <summary>
    /// 所见即所得 设置
    /// </summary>
    /// <param name="uilabel"></param>
    /// <param name="txt"></param>
    public static void SetLabel(UILabel uilabel, string txt)
    {
        if (uilabel == null)
        {
            return;
        }
        //处理内容下\n显示的问题
        txt = txt.Replace("\\n", "\n");

        txt = TortadorArabFixer.ArabicTextFix.FixArabText(txt);

        uilabel.text = txt;
    }

    /// <summary>
    /// Sets fillAmount on the node's UISprite or on one found among its children; null transforms
    /// are ignored, and a missing sprite is logged and skipped.
    /// </summary>
    public static void SetFillSprite(Transform trans, float fillValue)
    {
        if (trans == null)
        {
            return;
        }

        NGUITools.GetActive(trans.gameObject);

        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite == null)
        {
            sprite = trans.GetComponentInChildren<UISprite>();
        }
        if (sprite == null)
        {
            CDebug.LogError(trans.name + "[Does not have UISprite component]");
            return;
        }
        sprite.fillAmount = fillValue;
    }

    /// <summary>
    /// Draws a 0 to 10 rating on five slots. Up to 5, the moon row is hidden and each slot shows a
    /// lit or a dark star. Above 5, the first star-5 slots show a moon in place of a star and the
    /// rest show lit stars. Example: star = 7 gives moons in slots 0 and 1 and lit stars in slots
    /// 2, 3 and 4. Both containers need at least five children, and slots follow child names rather
    /// than hierarchy order.
    /// </summary>
    public static void SetStar(Transform starTrans, Transform moonTrans, int star)
    {
        // Both lists are built before any branch, so moonTrans is read even for ratings of 5 or
        // below.
        List<Transform> starList = sortTransChildsByName(starTrans);
        List<Transform> moonList = sortTransChildsByName(moonTrans);
        SetActive(starTrans, true);
        //0-5星
        if (star <= 5)
        {
            SetActive(moonTrans, false);
            //亮星
            for (int i = 0; i < star; i++)
            {
                // Lit slot: the "starlight" node is shown and the "starBack" node hidden; the dark
                // loop below does the opposite.
                SetActive(starList[i], true);
                SetActive(TortaDorUITools.GetTrans(starList[i], "starlight"), true);
                SetActive(TortaDorUITools.GetTrans(starList[i], "starBack"), false);
            }
            //暗星
            for (int i = star; i < 5; i++)
            {
                SetActive(starList[i], true);
                SetActive(TortaDorUITools.GetTrans(starList[i], "starBack"), true);
                SetActive(TortaDorUITools.GetTrans(starList[i], "starlight"), false);
            }
        }
        else
        {
            //6-10星
            SetActive(moonTrans, true);
            //显示月亮
            for (int i = 0; i < star - 5; i++)
            {
                // Slots that show a moon hide the star slot with the same index, so each position
                // shows exactly one icon.
                SetActive(moonList[i], true);
                SetActive(starList[i], false);
            }
            // The remaining slots show lit stars and hide the matching moon; together with the
            // loop above this covers all five indices.
            for (int i = star - 5; i < 5; i++)
            {
                SetActive(starList[i], true);
                SetActive(TortaDorUITools.GetTrans(starList[i], "starBack"), false);
                SetActive(TortaDorUITools.GetTrans(starList[i], "starlight"), true);
                SetActive(moonList[i], false);
            }


        }
    }
    /// <summary>
    /// Returns the direct children of trans, inactive ones included, sorted by string.CompareTo on
    /// their names. That comparison is culture-aware text ordering, not numeric: children "1",
    /// "10", "2" sort as "1", "10", "2".
    /// </summary>
    public static List<Transform> sortTransChildsByName(Transform trans)
    {
        List<Transform> list = new List<Transform>();
        for(int i=0;i<trans.childCount;i++)
        {
            list.Add(trans.GetChild(i));
        }
        list.Sort(delegate(Transform x, Transform y) 
        { 
            return x.name.CompareTo(y.name); 
        });
        return list;
    }
    /// <summary>
    /// Null-tolerant wrapper, so callers can pass the result of GetTrans without checking it first.
    /// </summary>
    public static void SetActive(Transform trans, bool state)
    {
        if (trans != null)
        {
            NGUITools.SetActive(trans.gameObject, state);
        }

    }

    /// <summary>
    /// 获取指定节点下的所有子对象的矩形区域  从资源库复制来
    /// </summary>
    /// <param name="trans"></param>
    /// <returns></returns>
    public static Rect GetRect(Transform trans)
    {
        UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();//先得到所有的子节点
        // Starting bounds far outside any expected UI coordinate, so the first widget always
        // replaces all four.
        float left = 65536.0f;
        float right = -65536.0f;
        float top = -65536.0f;
        float bottom = 65536.0f;
        float offset_left = 0.0f;
        float offset_right = 0.0f;
        float offset_top = 0.0f;
        float offset_bottom = 0.0f;
        float offset_x = 0.0f;
        float offset_y = 0.0f;

        Transform tran = null;
        foreach (UIWidget w in widgets)
        {
            tran = w.transform;
            offset_x = tran.localPosition.x;
            offset_y = tran.localPosition.y;
            float w_width = w.width;
            float w_height = w.height;
            // Rotations of exactly 0 degrees, or within 1 degree of 180, keep the plain size. Any
            // other angle uses the axis-aligned box of the rotated rectangle, w|cos| + h|sin| by
            // w|sin| + h|cos|. Example: 100 by 40 at 90 degrees becomes 40 wide and 100 tall.
            if(tran.localEulerAngles.z!=0 && Mathf.Abs((Mathf.Abs(tran.localEulerAngles.z) - 180))>1)
            {   //旋转了一定角度
                double radian = tran.localEulerAngles.z * System.Math.PI / 180.0;
                w_width = (float)(w.width * System.Math.Abs(System.Math.Cos(radian)) + w.height * System.Math.Abs(System.Math.Sin(radian)));
                w_height = (float)(w.width * System.Math.Abs(System.Math.Sin(radian)) + w.height * System.Math.Abs(System.Math.Cos(radian)));
            }
            // Walks up to trans, adding each ancestor's local offset. This ends because every
            // widget came from trans's own subtree.
            while (tran != trans)
            {
                tran = tran.parent;
                offset_x += tran.localPosition.x;
                offset_y += tran.localPosition.y;
            }
            
            // The vertical extent depends on where the pivot sits. Example: height 40 at y = 10
            // gives 10 to 50 for a bottom pivot, -30 to 10 for a top pivot and -10 to 30 for a
            // centred pivot.
            if (w.pivot == UIWidget.Pivot.Bottom || w.pivot == UIWidget.Pivot.BottomLeft || w.pivot == UIWidget.Pivot.BottomRight)
            {
                offset_top = offset_y + w_height;
                offset_bottom = offset_y;
            }
            else if (w.pivot == UIWidget.Pivot.Top || w.pivot == UIWidget.Pivot.TopLeft  || w.pivot == UIWidget.Pivot.TopRight)
            {
                offset_top = offset_y;
                offset_bottom = offset_y - w_height;
            }
            else
            {
                offset_top = offset_y + w_height / 2;
                offset_bottom = offset_y - w_height / 2;
            }

            // Horizontal counterpart: a left pivot extends right from x, a right pivot extends
            // left, and anything else is centred.
            if (w.pivot == UIWidget.Pivot.Left || w.pivot == UIWidget.Pivot.TopLeft || w.pivot == UIWidget.Pivot.BottomLeft)
            {
                offset_left = offset_x;
                offset_right = offset_x + w_width;
            }
            else if (w.pivot == UIWidget.Pivot.Right || w.pivot == UIWidget.Pivot.TopRight || w.pivot == UIWidget.Pivot.BottomRight)
            {
                offset_left = offset_x - w_width;
                offset_right = offset_x;
            }
            else
            {
                offset_left = offset_x - w_width / 2;
                offset_right = offset_x + w_width / 2;
            }
            // Each widget widens the running bounds only where it reaches past them, so the result
            // is the union of all widget boxes.
            if (offset_top > top)
            {
                top = offset_top;
            }
            if (offset_bottom < bottom)
            {
                bottom = offset_bottom;
            }
            if (offset_right > right)
            {
                right = offset_right;
            }
            if (offset_left < left)
            {
                left = offset_left;
            }
            
        }
        return Rect.MinMaxRect(left, bottom, right, top);
    }

    /// <summary>
    /// 显示或者关闭所有同名控件
    /// </summary>
    /// <param name="parentTrans"></param>
    /// <param name="needTransName"></param>
    /// <param name="isShow"></param>
    public static void ShowAllSameNameTrans(Transform parentTrans ,string needTransName,bool isShow)
    {
        //遍历下一层
        for (int i = 0; i < parentTrans.childCount; i++)
        {
            // Direct children are toggled first, and the second loop then recurses into every
            // child. Inactive children are visited too, because childCount counts them.
            Transform child = parentTrans.GetChild(i);
            if (child.name.Equals(needTransName))
            {
                TortaDorUITools.SetActive(child, isShow);
            }
        }
        // Recursion also enters nodes that just matched, so a same-name node nested inside another
        // is toggled as well. parentTrans must not be null.
        for (int i = 0; i < parentTrans.childCount; i++)
        {
            Transform child = parentTrans.GetChild(i);
            ShowAllSameNameTrans(child, needTransName, isShow);
        }
    }

    /// <summary>
    /// Returns the first direct child that is active in the hierarchy and has the name, otherwise
    /// searches each child's subtree in turn. The search is depth-first after the first level: a
    /// match two levels under child 0 beats a match directly under child 1, and a match three
    /// levels under child 0 beats one two levels under child 1. Returns null when nothing matches.
    /// </summary>
    public static Transform GetActiveChildTrans(Transform parentTrans, string transName)
    {
        for(int i=0;i<parentTrans.childCount;i++)
        {
            Transform child = parentTrans.GetChild(i);
            // The active test runs per node, so a matching node under an inactive parent fails it
            // and is skipped.
            if(NGUITools.GetActive(child.gameObject) && child.name.Equals(transName))
            {
                return child;
            }
        }
        for (int i = 0; i < parentTrans.childCount; i++)
        {
            Transform child = parentTrans.GetChild(i);
            Transform resTrans = GetActiveChildTrans(child, transName);
            if (resTrans != null)
            {
                return resTrans;
            }
        }
        return null;
    }
    /// <summary>
    /// Check可以刷新宝石格子的颜色
    /// </summary>
    /// <param name="rootTrans"></param>
    /// <param name="item">如果传入空，象征着下掉宝石</param>
    public static void CheckGemIsCanShow(Transform rootTrans, zenrelin.ResItem item = null, bool isShowFx = true, Transform iconTrans = null)
    {
        // Puts the gem state on an item cell: "light" overlay, "fx_root" effect holder and icon
        // tint, all located by name under rootTrans.
        if (rootTrans == null)
        {
            return;
        }
        // Both nodes may be absent the first time; the gem branch below creates them, and later
        // calls find them here.
        Transform fxTrans = GetTrans(rootTrans, "fx_root");
        Transform lightTrans = GetTrans(rootTrans, "light");
        // A null item means the slot was emptied: overlay and effects are hidden and the icon
        // colour is reset to white, using the given icon or the "icon" node found by name.
        if (item == null)
        {
            if (lightTrans != null)
            {
                SetActive(lightTrans, false);
            }
            if (fxTrans != null)
            {
                SetActive(fxTrans, false);
            }
            if (iconTrans != null)
            {
                iconTrans.GetComponent<UIWidget>().color = new Color(1, 1, 1);
            }
            else
            {

                Transform iconTarns2 = GetTrans(rootTrans, "icon");
                if (iconTarns2 != null)
                {
                    iconTarns2.GetComponent<UIWidget>().color = new Color(1, 1, 1);
                }
            }
            return;
        }
        // Past this point the icon is required, and the cell is left untouched when no "icon" node
        // exists.
        if (iconTrans == null)
        {
            iconTrans = GetTrans(rootTrans, "icon");
            if (iconTrans == null)
            {
                return;
            }
        }
        // The icon width is captured so the effect scale can follow the cell size; the icon needs
        // a UISprite here.
        Vector2 iconSize = iconTrans.GetComponent<UISprite>().localSize;
        if (item.type == (byte)ITEM_TYPE.ITEM_TYPE_GEMSTONE
            || item.type == (byte)ITEM_TYPE.ITEM_TYPE_NEWGEM
            || item.type == (byte)ITEM_TYPE.ITEM_TYPE_SKILL_RUNE
            || item.type==(byte)ITEM_TYPE.ITEM_TYPE_FROZEN_RUNE
            )
        {

            // Only the gemstone type is checked against the gem system. Without a matching entry
            // it is shown as a plain white icon with no overlay or effects.
            if (item.type == (byte)ITEM_TYPE.ITEM_TYPE_GEMSTONE)
            {
                zenrelin.ResGemsItem gemItem = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(item.ID);
                if (NullUtil.IsNull(gemItem))
                {
                    if (lightTrans != null)
                    {
                        SetActive(lightTrans, false);
                    }
                    if (fxTrans != null)
                    {
                        SetActive(fxTrans, false);
                    }
                    iconTrans.GetComponent<UIWidget>().color = new Color(1, 1, 1);
                    return;
                }
            }
            // The effect holder is created as a sibling of the icon, at the icon's local position
            // and on the root's layer, so the effects render with the cell.
            if (fxTrans == null)
            {
                GameObject obj = new GameObject();
                obj.name = "fx_root";
                fxTrans = obj.transform;
                fxTrans.parent = rootTrans;
                fxTrans.localPosition = iconTrans.localPosition;
                fxTrans.localScale = Vector3.one;
                NGUITools.SetLayer(obj, rootTrans.gameObject.layer);
            }
            SetActive(fxTrans, true);
            // The light overlay is a child of the icon, drawn one depth above it at the same size
            // with Sliced type. Its sprite name is assigned later by SetGemColor, which loads the
            // icon name plus "_light".
            if (lightTrans == null)
            {
                GameObject obj = new GameObject();
                obj.name = "light";
                lightTrans = obj.transform;
                lightTrans.parent = iconTrans;
                lightTrans.localPosition =Vector3.zero;
                lightTrans.localScale = Vector3.one;

                UISprite sprite = lightTrans.gameObject.AddComponent<UISprite>();
                NGUITools.SetLayer(obj, rootTrans.gameObject.layer);
                UISprite iconSprite = iconTrans.GetComponent<UISprite>();
                sprite.depth = iconSprite.depth + 1;
                sprite.SetDimensions((int)iconSprite.localSize.x, (int)iconSprite.localSize.y);
                sprite.type = UISprite.Type.Sliced;
            }
            SetActive(lightTrans, true);
            // With isShowFx false the holder stays active but its current children are not
            // refreshed.
            if (isShowFx)
            {
                ShowGemFxByLevel(fxTrans, item.gemlevel, iconSize.x, item);
            }

            //宝石图标颜色
            SetGemColor(iconTrans, item.color, item);

        }
        else
        {
            // Items that are not gems hide any overlay or effect left from an earlier item shown
            // in this cell.
            if (lightTrans != null)
            {
                SetActive(lightTrans, false);
            }
            if (fxTrans != null)
            {
                SetActive(fxTrans, false);
            }
            // The icon is reset to white only when the item's iconColor is 0; any other value
            // leaves the current tint in place.
            if (item.iconColor == 0)
            {
                iconTrans.GetComponent<UIWidget>().color = new Color(1, 1, 1);
            }
        }
    }
    /// <summary>
    /// 按宝石等级显示宝石特效
    /// </summary>
    /// <param name="fxTrans"></param>
    /// <param name="level"></param>
    public static void ShowGemFxByLevel(Transform trans, int level, float width = 88.0f, zenrelin.ResItem item = null)
    {
        // Effects are scaled against an 88-pixel reference width: an icon 66 wide gives 0.75.
        float scale = width / 88.0f;
        // Every existing level effect is hidden first, so at most one level's effect is visible
        // after the call.
        for (int i = 0, iMax = trans.childCount; i < iMax; i++)
        {
            Transform lvTrans = trans.GetChild(i);
            if (lvTrans.gameObject.activeSelf)
            {
                SetActive(lvTrans, false);
            }
        }
        // Levels of 2 or below end with all effects hidden.
        if (level > 2)
        {
            int fxIndex = level;
            // Levels above the gem level limit reuse the top effect: with a limit of 10, level 12
            // loads "fx_baoshi_10ji".
            if (fxIndex > CGemstoneSys.Instance.GetGemLevelLimit())
            {
                fxIndex = CGemstoneSys.Instance.GetGemLevelLimit();
            }
            string fxId = "fx_baoshi_" + fxIndex + "ji";
            // An effect loaded on an earlier call is reused by name instead of being instantiated
            // again.
            Transform fxTrans = GetTrans(trans, fxId);
            if (fxTrans == null)
            {
                GameObject obj = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, fxId, RessStorgeType.RST_Never, false, false) as GameObject;
                if (obj != null)
                {
                    fxTrans = obj.transform;
                    fxTrans.parent = trans;
                    fxTrans.localPosition = Vector3.zero;

                    // Renamed to the exact id so the GetTrans lookup above finds it next time.
                    fxTrans.name = fxId;

                    WindowRoot.AutoSizeParticle(fxTrans.gameObject, scale);

                    NGUITools.SetLayer(obj, trans.gameObject.layer);

                }
            }
            if (fxTrans != null)
            {
                // The scale is applied on every call, so a reused effect follows the current icon
                // width.
                fxTrans.localScale = new Vector3(scale, scale, scale);

                SetActive(fxTrans, true);
            }

            // Without an item the effect keeps the particle colours it already has.
            if (item != null)
            {
                SetGemFXColor(trans, item.color);
            }
        }

    }

    /// <summary>
    /// Tints every particle system under trans, inactive ones included, so effects for other levels
    /// are coloured too. Materials whose name contains "fx_baoshi_01" use colour type 100 +
    /// colorLevel and all others use 1000 + colorLevel: colour level 3 reads types 103 and 1003.
    /// Reading renderer.material gives each renderer its own material instance, so the tint does
    /// not spread to other objects using the shared material.
    /// </summary>
    private static void SetGemFXColor(Transform trans, int colorLevel)
    {
        ParticleSystem[] particles = trans.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; particles != null && i < particles.Length; i++)
        {
            //特效颜色
            Color color = Color.white;
            //宝石特效颜色
            if (particles[i].renderer.material.name.Contains("fx_baoshi_01"))
            {
                color = GameRoot.GetGameSystem<CGemstoneSys>().GetColorByType(100 + colorLevel);
            }
            else
            {
                color = GameRoot.GetGameSystem<CGemstoneSys>().GetColorByType(1000 + colorLevel);
            }
            particles[i].renderer.material.SetColor("_TintColor", color);

        }

    }
    /// <summary>
    /// 按照宝石的颜色等级设置颜色
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="colorType"></param>
    /// <param name="item"></param>
    public static void SetGemColor(Transform trans, int colorType, zenrelin.ResItem item)
    {
        if (trans == null)
        {
            CDebug.LogError("[Transform is null]");
            return;
        }
        // Transform.Find with a plain name checks only direct children, which matches
        // CheckGemIsCanShow placing "light" directly under the icon.
        Transform light = trans.Find("light");
        if (light != null)
        {
            // The overlay sprite is the item's icon name with "_light" appended, loaded through
            // LoadIcon so its atlas is checked first.
            LoadIcon(light, item.icon + "_light");
        }

        // trans must carry a UISprite, and item must be non-null whenever a "light" child exists.
        UISprite iconSprite = trans.GetComponent<UISprite>();
        Color cColor = GameRoot.GetGameSystem<CGemstoneSys>().GetColorByType(colorType);
        // The colour is written only when it differs, which avoids touching the widget when
        // nothing has changed.
        if (iconSprite.color != cColor)
        {
            iconSprite.color = cColor;
        }
    }

    #endregion

    /// <summary>
    /// 设置物品icon，及物品品质边框
    /// </summary>
    /// <param name="item">传入的物品</param>
    public static void SetItemQulity(Transform trans, zenrelin.ResItem item)
    {
        // A null item leaves the cell unchanged, including any wing-sign overlays.
        if (item == null) { return; }
        // Overlays from a previous wing-sign item are hidden first, so a reused cell does not keep
        // them for another item type.
        DisableWingSignQuality(trans);
        // Each branch loads a frame whose name ends in the x part of GetQualityByAdvLevel.
        // Example: quality 4 maps to (3, 1), giving "frame_common_suipian3" for the fragment-style
        // types.
        if (item.type == (byte)ITEM_TYPE.ITEM_TYPE_WING_SIGN)
        {
            SetWingSignQuality(trans, item.quality);            
        }
        else if (item.type == (byte)ITEM_TYPE.ITEM_TYPE_ROLE)
        {
            LoadIcon(trans, "frame_common_hunshi" + GetQualityByAdvLevel(item.quality).x);
        }
        else if(item.type == (byte)ITEM_TYPE.ITEM_TYPE_PEIDAI
           || item.type == (byte)ITEM_TYPE.ITEM_TYPE_ROLE_BUST ||
           item.type == (byte)ITEM_TYPE.ITEM_TYPE_SKILL_RUNE ||
           item.type == (byte)ITEM_TYPE.ITEM_TYPE_WING_DEBRIS ||
           item.type == (byte)ITEM_TYPE.ITEM_TYPE_RUNE_COMPOSITION ||
           item.type == (byte)ITEM_TYPE.ITEM_TYPE_FASHION_FRAG)
        {
            LoadIcon(trans, "frame_common_suipian" + GetQualityByAdvLevel(item.quality).x);
        }
        else if (item.type == (byte)ITEM_TYPE.ITEM_TYPE_WING_SIGN_BOLUOBIAO)
        {
            LoadIcon(trans, "frame_common_tuzhi" + GetQualityByAdvLevel(item.quality).x);
        }
        else if (item.type != (byte)ITEM_TYPE.ITEM_TYPE_ROLE &&
            item.type != (byte)ITEM_TYPE.ITEM_TYPE_PEIDAI)        
                {
                    // Every type not matched by an earlier branch gets the generic level frame
                    // through SetQulity.
                    SetQulity(trans, item.quality);
                }
    }

    
    #region 天命石 装备文件
    /// <summary>
    /// Wing-sign cells get the normal level frame plus two overlays created on demand: a head
    /// sprite and a plus sprite whose number comes from the y part of the quality pair, capped at
    /// 3. Example: quality 14 maps to (6, 4), so the frame uses 6 and the plus sprite shows
    /// "frame_common_plus3". Qualities whose y is 0 hide the plus sprite.
    /// </summary>
    protected static void SetWingSignQuality(Transform trans, int quality)
    {
        SetQulity(trans, quality);
        Vector2 qulityValue = GetQualityByAdvLevel(quality);
        UISprite sprite = GetOrAddSpriteTrans(trans, "wing_sign_head");
        UISprite plusSprite = GetOrAddSpriteTrans(trans, "wing_sign_quality_plus");
        LoadIcon(sprite.transform, "frame_common_tianmingshi");
        // 无加号
        if (qulityValue.y == 0.0f)
        {
            SetActive(plusSprite.transform, false);
        }
        else // 有加号
        {
            // The plus sprite is activated only when inactive, although GetOrAddSpriteTrans above
            // has already activated it.
            if (!plusSprite.transform.gameObject.activeSelf)
            {
                SetActive(plusSprite.transform, true);
            }

            // 获取头上应该显示的套装数量
            if (qulityValue.y > 3)
            {
                // Four or more plus steps all show the third plus sprite.
                qulityValue.y = 3;
            }            
            SetSprite(plusSprite.transform, "frame_common_plus" + qulityValue.y);
        }

        // 加上方套数资源
        LoadIcon(plusSprite.transform, "frame_common_plus" + qulityValue.y);
    }

    /// <summary>
    /// Hides the two wing-sign overlays among direct children only; nested nodes with those names
    /// stay as they are.
    /// </summary>
    public static void DisableWingSignQuality(Transform trans)
    {
        for(int cindex = 0; cindex < trans.childCount; ++cindex)
        {
            Transform child = trans.GetChild(cindex);
            if ((child.name == "wing_sign_head") || (child.name == "wing_sign_quality_plus"))
            {
                SetActive(child, false);
            }
        }
    }
    /// <summary>
    /// Returns the UISprite of a named node under rootTrans, creating the node with a Sliced sprite
    /// at the root's origin and unit scale if it is missing. The node is always activated, drawn
    /// one depth above the root's sprite and given the root sprite's size; without a root sprite it
    /// gets depth 0 and 70 by 70.
    /// </summary>
    public static UISprite GetOrAddSpriteTrans(Transform rootTrans, string spirteName)
    {
        Transform spriteTrans = GetTrans(rootTrans, spirteName);
        if (spriteTrans == null)
        {
            GameObject newObj = new GameObject();
            newObj.name = spirteName;
            spriteTrans = newObj.transform;

            spriteTrans.parent = rootTrans;
            spriteTrans.localPosition = Vector3.zero;
            spriteTrans.localScale = Vector3.one;
            UISprite newObjSprite = TortaDorTools.GetOrAddComponent<UISprite>(newObj);

            NGUITools.SetLayer(newObj, spriteTrans.gameObject.layer);
            newObjSprite.type = UISprite.Type.Sliced;
        }

        // An existing node found without a UISprite gets one added here as well.
        UISprite headSprite = TortaDorTools.GetOrAddComponent<UISprite>(spriteTrans.gameObject);
        SetActive(spriteTrans, true);
        UISprite rootSprite = rootTrans.GetComponent<UISprite>();
        if (rootSprite != null)
        {
            headSprite.depth = rootSprite.depth + 1;
            headSprite.SetDimensions((int)rootSprite.localSize.x, (int)rootSprite.localSize.y);
        }
        else
        {
            headSprite.depth = 0;
            headSprite.SetDimensions(70, 70);
        }
        return headSprite;
    }
    #endregion

    /// <summary>
    /// 品质隶属于装备类型,cell格子上的边框,改放到控件item中
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="advqulity"></param>
    public static void SetQulity(Transform trans, int advqulity)
    {
        // Example: advqulity 9 maps to (5, 2), giving "frame_common_level5". A value outside 0 to
        // 20 falls back to (1, 1) and gives "frame_common_level1".
        LoadIcon(trans, m_qualityFrame + GetQualityByAdvLevel(advqulity).x);
    }

    /// <summary>
    /// Null transforms are ignored. The sprite is taken from the node or its children, moved to an
    /// atlas that holds the name, then renamed; the order matters because the atlas must contain
    /// the name when it is assigned.
    /// </summary>
    public static void LoadIcon(Transform trans, string iconName)
    {
        if (trans == null)
        {
            return;
        }
        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite == null)
        {
            sprite = trans.GetComponentInChildren<UISprite>();
        }
        CheckAtlas(sprite, iconName);
        sprite.spriteName = iconName;
    }

    /// <summary>
    /// Tints the node's own UISprite with the gem system's colour for the type. A null transform or
    /// missing sprite is skipped, and an equal colour is not rewritten.
    /// </summary>
    public static void SetIconColor(Transform trans, int nColorType)
    {
        if (NullUtil.IsNull(trans))
        {
            return;
        }

        UISprite iconSprite = trans.GetComponent<UISprite>();
        Color cColor = GameRoot.GetGameSystem<CGemstoneSys>().GetColorByType(nColorType);
        if (!NullUtil.IsNull(iconSprite) && iconSprite.color != cColor)
        {
            iconSprite.color = cColor;
        }
    }

    /// <summary>
    /// Builds that report overseas and pre-publish first try the small combined atlas, and use it
    /// if it contains the icon. Otherwise, when the sprite's atlas lacks the icon, AtlasArray is
    /// tried in order, assigning each atlas that loads and stopping at the first that contains the
    /// name. If none contains it, the sprite is left on the last atlas that loaded.
    /// </summary>
    protected static void CheckAtlas(UISprite uisprice, string iconName)
    {
        // 如果是海外包，那么查询小图集
        if(LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
        {
            if(LocalSys.Instance.CheckIsPrePublish())
            {
                // The small atlas is tried only when the sprite is not already on it; if it lacks
                // the icon, control falls through to the general search.
                if (uisprice == null || uisprice.atlas == null || !uisprice.atlas.name.Equals(SmallResIconAtlas))
                {
                    UIAtlas tempAtlas = CUIRessLoadSys.Instance.GetUIAtlas(SmallResIconAtlas);
                    if (tempAtlas != null && tempAtlas.GetSprite(iconName) != null)
                    {
                        uisprice.atlas = tempAtlas;

                        return;
                    }
                }
            }
        }
        if (uisprice == null || uisprice.atlas == null || uisprice.atlas.GetSprite(iconName) == null)
        {
            //找到有该图标的图集
            for (int i = 0; i < AtlasArray.Length; i++)
            {
                UIAtlas tempAtlas = CUIRessLoadSys.Instance.GetUIAtlas(AtlasArray[i]);
                if (tempAtlas == null)
                {
                    continue;
                }

                // The atlas is assigned before it is checked, which is why a failed search leaves
                // the last loaded atlas in place.
                uisprice.atlas = tempAtlas;
                if (uisprice.atlas.GetSprite(iconName) != null)
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Localised atlases, searched in this order by ResetLoacalAtlas.
    /// </summary>
    public static string[] LocalAtlasArray = new string[]
    {
        "Local_ui_icons6",
        "Local_ui_icons7",
        "Local_ui_label",
        "Local_UI_icon8",
    };

    /// <summary>
    /// Search order for CheckAtlas: when several atlases contain the same sprite name, the earliest
    /// entry wins.
    /// </summary>
    public static string[] AtlasArray = new string[]
	{	
        "UI_fighticons",
		"UI_icons",
		"UI_icons2",
        "UI_icons3",
        "UI_icons4",
        "UI_icons5",
        "UI_icons6",
        "ico_shizhuang",
        "UI_bigicon",
        "UI_wing",
        "ui_title",
        "mainUI",
        "UI_new",
        "UI_Newbie",
        "UI_fight",
        "UI_fight2",
        "UI2",
        "UI_tittle_tw",
        "UI_icons7",
        "Local_ui_icons6",
        "Local_ui_icons7",
        "Local_ui_label",
        "Local_UI_icon8",
        "Local_ui_icons6",
        "Local_ui_icons7",
        "Local_ui_label",
        "Local_UI_icon8",
	};

    /// <summary>
    /// Small combined icon atlas that CheckAtlas prefers in overseas pre-publish builds.
    /// </summary>
    private static string SmallResIconAtlas = "UI_allicons";

    /// <summary>
    /// 重置为本国字图集
    /// </summary>
    public static void ResetLoacalAtlas(Transform trans)
    {
        // Only a UISprite on the node itself is considered; without one the call does nothing.
        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite == null)
        {
            return;
        }
        // Moves the sprite to the first localised atlas that contains its current name; if none
        // does, the atlas stays as it is.
        for (int i = 0; i < LocalAtlasArray.Length; i++)
        {
            UIAtlas tempAtlas = CUIRessLoadSys.Instance.GetUIAtlas(LocalAtlasArray[i]);
            if (tempAtlas == null)
            {
                continue;
            }
            
            if (tempAtlas.GetSprite(sprite.spriteName) != null)
            {
                sprite.atlas = tempAtlas;
                return;
            }
        }
    }

    /// <summary>
    /// Prefix of the generic level frame; SetQulity appends the x part of the quality pair.
    /// </summary>
    protected static string m_qualityFrame = "frame_common_level";

    /// <summary>
    /// Maps an advance level of 0 to 20 to a pair: x is the frame tier used in sprite names, and y
    /// is the plus count read by the wing-sign overlay. Examples: 0 gives (1, 0), 2 gives (2, 1), 9
    /// gives (5, 2), 20 gives (6, 10). From 10 upward x stays at 6 while y counts up.
    /// </summary>
    public static Vector2 GetQualityByAdvLevel(int advLevel)
    {
        // Default for levels outside the table, including negative ones: (1, 1).
        Vector2 qualityAdd = Vector2.one;
        switch (advLevel)
        {
            case 0:
                {
                    qualityAdd = new Vector2(1, 0);
                    break;
                }
            case 1:
                {
                    qualityAdd = new Vector2(2, 0);
                    break;
                }
            case 2:
                {
                    qualityAdd = new Vector2(2, 1);
                    break;
                }
            case 3:
                {
                    qualityAdd = new Vector2(3, 0);
                    break;
                }
            case 4:
                {
                    qualityAdd = new Vector2(3, 1);
                    break;
                }
            case 5:
                {
                    qualityAdd = new Vector2(4, 0);
                    break;
                }
            case 6:
                {
                    qualityAdd = new Vector2(4, 1);
                    break;
                }
            case 7:
                {
                    qualityAdd = new Vector2(5, 0);
                    break;
                }
            case 8:
                {
                    qualityAdd = new Vector2(5, 1);
                    break;
                }
            case 9:
                {
                    qualityAdd = new Vector2(5, 2);
                    break;
                }
            case 10:
                {
                    qualityAdd = new Vector2(6, 0);
                    break;
                }
            case 11:
                {
                    qualityAdd = new Vector2(6, 1);
                    break;
                }
            case 12:
                {
                    qualityAdd = new Vector2(6, 2);
                    break;
                }
            case 13:
                {
                    qualityAdd = new Vector2(6, 3);
                    break;
                }
            case 14:
                {
                    qualityAdd = new Vector2(6, 4);
                    break;
                }
            case 15:
                {
                    qualityAdd = new Vector2(6, 5);
                    break;
                }
            case 16:
                {
                    qualityAdd = new Vector2(6, 6);
                    break;
                }
            case 17:
                {
                    qualityAdd = new Vector2(6, 7);
                    break;
                }
            case 18:
                {
                    qualityAdd = new Vector2(6, 8);
                    break;
                }
            case 19:
                {
                    qualityAdd = new Vector2(6, 9);
                    break;
                }
            case 20:
                {
                    qualityAdd = new Vector2(6, 10);
                    break;
                }
        }
        return qualityAdd;
    }


    /// <summary>
    /// Walks up from the given node, which is tested too, to the first node whose name contains
    /// "ui_window" and which carries a WindowRoot. If none qualifies, the topmost ancestor is
    /// returned without being tested, because the loop stops once parent is null.
    /// </summary>
    public static Transform FindWindowTrans(Transform m_rootTrans)
    {
        Transform tempTrans = m_rootTrans;

        while (tempTrans.parent != null)
        {
            if (tempTrans.name.Contains("ui_window"))
            {
                if (tempTrans.GetComponent<WindowRoot>() != null)
                {
                    return tempTrans;
                }
            }
            tempTrans = tempTrans.parent;
        }

        return tempTrans;
    }

    #region 符文
    /// <summary>
    /// Check可以展示符文的背景，传入空就隐藏
    /// </summary>
    /// <param name="rootTrans"></param>
    /// <param name="item">如果传入空，象征着没符文</param>
    public static void CheckFuWenIsCanShow(Transform rootTrans, zenrelin.ResItem item = null, bool isShowFx = true, Transform iconTrans = null)
    {
        // Rune counterpart of CheckGemIsCanShow: it manages only the "fx_fuwen_root" holder and
        // never changes the icon colour.
        if (rootTrans == null)
        {
            return;
        }
        Transform fxTrans = GetTrans(rootTrans, "fx_fuwen_root");
        // A null item hides the rune effects and leaves the rest of the cell alone.
        if (item == null)
        {
            if (fxTrans != null)
            {
                SetActive(fxTrans, false);
            }            
            return;
        }
        // As in the gem path, the cell is left unchanged when no icon can be found.
        if (iconTrans == null)
        {
            iconTrans = GetTrans(rootTrans, "icon");
            if (iconTrans == null)
            {
                return;
            }
        }
        // Icon width sets the effect scale; the icon needs a UISprite.
        Vector2 iconSize = iconTrans.GetComponent<UISprite>().localSize;
        if (item.type == (byte)ITEM_TYPE.ITEM_TYPE_RUNE
            || item.type == (byte)ITEM_TYPE.ITEM_TYPE_RUNE_COMPOSITION)
        {            
            // Created beside the icon at its local position and on the root's layer, so the effect
            // lines up with the icon.
            if (fxTrans == null)
            {
                GameObject obj = new GameObject();
                obj.name = "fx_fuwen_root";
                fxTrans = obj.transform;
                fxTrans.parent = rootTrans;
                fxTrans.localPosition = iconTrans.localPosition;
                fxTrans.localScale = Vector3.one;
                NGUITools.SetLayer(obj, rootTrans.gameObject.layer);
            }
            SetActive(fxTrans, true);
            if (isShowFx)
            {
                ShowFuWenFxByQuality(fxTrans, item.quality, iconSize.x, item);
            }
        }
        else
        {
            // Other item types hide the rune effect left by an earlier item in the same cell.
            if (fxTrans != null)
            {
                SetActive(fxTrans, false);
            }            
        }
    }

    /// <summary>
    /// 按符文等级显示符文特效
    /// </summary>
    /// <param name="fxTrans"></param>
    /// <param name="level"></param>
    public static void ShowFuWenFxByQuality(Transform trans, int quality, float width = 88.0f, zenrelin.ResItem item = null)
    {
        // The reference width here is 62, so an icon 62 wide gives scale 1 and the default width
        // of 88 gives about 1.42.
        float scale = width / 62.0f;
        // All existing effects are hidden first, so at most the one chosen below is visible
        // afterwards.
        for (int i = 0, iMax = trans.childCount; i < iMax; i++)
        {
            Transform lvTrans = trans.GetChild(i);
            if (lvTrans.gameObject.activeSelf)
            {
                SetActive(lvTrans, false);
            }
        }

        string fxId = "";
        // Qualities below 7 end here with every rune effect hidden.
        if (quality < 7)
        {
            return;
        }
        else
        {
            // The effect id adds a suffix chosen by the item's set; item must be non-null for this
            // line. A set outside the four known ones gives an empty suffix.
            fxId = "fx_fuwen_zise_" + GetFuWenNameFXName((int)item.set);
        }

        // A previously loaded effect is reused by name; unlike the gem path, its scale is set only
        // when it is created and is not updated on reuse.
        Transform fxTrans = GetTrans(trans, fxId);
        if (fxTrans == null)
        {
            GameObject obj = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, fxId, RessStorgeType.RST_Never, false, false) as GameObject;
            if (obj != null)
            {
                fxTrans = obj.transform;
                fxTrans.parent = trans;
                fxTrans.localPosition = Vector3.zero;

                fxTrans.name = fxId;
                NGUITools.SetLayer(obj, trans.gameObject.layer);
                fxTrans.localScale = new Vector3(scale, scale, scale);
                SetActive(fxTrans, true);
            }
        }
        else
        {
            SetActive(fxTrans, true);
        }
    }

    /// <summary>
    /// Maps the four rune set types to effect-name suffixes and returns an empty string for any
    /// other value.
    /// </summary>
    private static string GetFuWenNameFXName(int typeIndex)
    {
        string name = "";
        switch (typeIndex)
        {
            case (int)RUNE_SET_TYPE.RUNE_SET_TYPE_METAL:
                {
                    name = "jin";
                    break;
                }
            case (int)RUNE_SET_TYPE.RUNE_SET_TYPE_WOOD:
                {
                    name = "mu";
                    break;
                }
            case (int)RUNE_SET_TYPE.RUNE_SET_TYPE_WATER:
                {
                    name = "shui";
                    break;
                }
            case (int)RUNE_SET_TYPE.RUNE_SET_TYPE_FIRE:
                {
                    name = "huo";
                    break;
                }
        }
        return name;
    }
    #endregion

    #region 属性相关

    /// <summary>
    /// Builds NGUI colour-tagged text, one line per value, each ending in a newline. The seven flat
    /// stats come under the first colour tag: all of them when checkOwn is false, only the positive
    /// ones when it is true. Rates follow under a second tag and appear only when positive, shown
    /// as a truncated percentage.
    /// </summary>
    public static string GetBuffAttributeShowStr(CBuffAttrCalculate.CBuffAttrTable attrTable, bool checkOwn = false)
    {
        #region 满足几个条件
        string result = "[05d300]";

        // Equivalent to !checkOwn || value > 0; the same test guards each flat stat below.
        if ((checkOwn && attrTable.m_attack > 0) ||
            !checkOwn)
        {
            result = result + TextData.GetText(188030, attrTable.m_attack.ToString()) + "\n";
        }
        if ((checkOwn && attrTable.m_crit > 0) ||
            !checkOwn)
        {
            result = result + TextData.GetText(188031, attrTable.m_crit.ToString()) + "\n";
        }

        if ((checkOwn && attrTable.m_maxHP > 0) ||
            !checkOwn)
        {
            result = result + TextData.GetText(188032, attrTable.m_maxHP.ToString()) + "\n";
        }
        if ((checkOwn && attrTable.m_defense > 0) ||
            !checkOwn)
        {
            result = result + TextData.GetText(188033, attrTable.m_defense.ToString()) + "\n";
        }
        if ((checkOwn && attrTable.m_magicDefense > 0) ||
            !checkOwn)
        {
            result = result + TextData.GetText(188034, attrTable.m_magicDefense.ToString()) + "\n";
        }
        if ((checkOwn && attrTable.m_dodge > 0) ||
            !checkOwn)
        {
            result = result + TextData.GetText(188035, attrTable.m_dodge.ToString()) + "\n";
        }
        if ((checkOwn && attrTable.m_hit > 0) ||
            !checkOwn)
        {
            result = result + TextData.GetText(188036, attrTable.m_hit.ToString()) + "\n";
        }
        #endregion

        #region 附加属性
        // The second colour tag is added even when no rate line follows it.
        int showValue = 0;
        result = result + "[37c4ff]";
        if (attrTable.m_attackerDamagedAddRate > 0)
        {
            // Percentages are truncated rather than rounded: a rate of 0.157 shows as 15.
            showValue = (int)(attrTable.m_attackerDamagedAddRate * 100);
            result = result + TextData.GetText(188037, showValue.ToString()) + "\n";
        }

        // This rate is listed when negative and shown by its absolute value: -0.2 shows as 20.
        if (attrTable.m_attackedDamagedAddRate < 0)
        {
            showValue = (int)(Mathf.Abs(attrTable.m_attackedDamagedAddRate) * 100);
            result = result + TextData.GetText(188038, showValue.ToString()) + "\n";
        }

        if (attrTable.m_physicAttackerAddRate > 0)
        {
            showValue = (int)(attrTable.m_physicAttackerAddRate * 100);
            result = result + TextData.GetText(188039, showValue.ToString()) + "\n";
        }        
        if (attrTable.m_magicAttackerAddRate > 0)
        {
            showValue = (int)(attrTable.m_magicAttackerAddRate * 100);
            result = result + TextData.GetText(188040, showValue.ToString()) + "\n";
        }
        if (attrTable.m_defenseRate > 0)
        {
            showValue = (int)(attrTable.m_defenseRate * 100);
            result = result + TextData.GetText(188041, showValue.ToString()) + "\n";
        }
        if (attrTable.m_magicDefenseRate > 0)
        {
            showValue = (int)(attrTable.m_magicDefenseRate * 100);
            result = result + TextData.GetText(188042, showValue.ToString()) + "\n";
        }
        if (attrTable.m_dodgeRate > 0)
        {
            showValue = (int)(attrTable.m_dodgeRate * 100);
            result = result + TextData.GetText(188043, showValue.ToString()) + "\n";
        }
        if (attrTable.m_hitRate > 0)
        {
            showValue = (int)(attrTable.m_hitRate * 100);
            result = result + TextData.GetText(188044, showValue.ToString()) + "\n";
        }
        if (attrTable.m_critRate > 0)
        {
            showValue = (int)(attrTable.m_critRate * 100);
            result = result + TextData.GetText(188045, showValue.ToString()) + "\n";

        }
        if (attrTable.m_maxHPRate > 0)
        {
            showValue = (int)(attrTable.m_maxHPRate * 100);
            result = result + TextData.GetText(188046, showValue.ToString()) + "\n";
        }
        if (attrTable.m_moveSpeedRate > 0)
        {
            showValue = (int)(attrTable.m_moveSpeedRate * 100);
            result = result + TextData.GetText(188047, showValue.ToString()) + "\n";
        }
        if (attrTable.m_hurtSuperArmorRate > 0)
        {
            showValue = (int)(attrTable.m_hurtSuperArmorRate * 100);
            result = result + TextData.GetText(188048, showValue.ToString()) + "\n";
        }
        #endregion
        return result;
    }

    /// <summary>
    /// Window variant: all eleven flat values are always listed as truncated integers. The first
    /// seven are shown as label, colon, then plus sign and value; the last four as label then
    /// value. Rates are formatted by GetFloatAttrStr with one decimal, and the crit-value rate,
    /// absent from the method above, is included.
    /// </summary>
    public static string GetBuffAttributeShowStr_ForAttributeWindow(CBuffAttrCalculate.CBuffAttrTable attrTable)
    {
        #region 满足几个条件
        string numberColor = "[05d300]";

        string textColor = "[ffe1ad]";

        string result = "";

        result += TortaDorTools.AssembleStr(textColor + TextData.GetText(103041), ":", numberColor + TortaDorTools.AssembleStr("+", ((int)attrTable.m_attack).ToString())) + "\n";
        result += TortaDorTools.AssembleStr(textColor + TextData.GetText(103042), ":", numberColor + TortaDorTools.AssembleStr("+", ((int)attrTable.m_crit).ToString())) + "\n";
        result += TortaDorTools.AssembleStr(textColor + TextData.GetText(103043), ":", numberColor + TortaDorTools.AssembleStr("+", ((int)attrTable.m_maxHP).ToString())) + "\n";
        result += TortaDorTools.AssembleStr(textColor + TextData.GetText(103044), ":", numberColor + TortaDorTools.AssembleStr("+", ((int)attrTable.m_defense).ToString())) + "\n";
        result += TortaDorTools.AssembleStr(textColor + TextData.GetText(103045), ":", numberColor + TortaDorTools.AssembleStr("+", ((int)attrTable.m_magicDefense).ToString())) + "\n";
        result += TortaDorTools.AssembleStr(textColor + TextData.GetText(103047), ":", numberColor + TortaDorTools.AssembleStr("+", ((int)attrTable.m_dodge).ToString())) + "\n";
        result += TortaDorTools.AssembleStr(textColor + TextData.GetText(103046), ":", numberColor + TortaDorTools.AssembleStr("+", ((int)attrTable.m_hit).ToString())) + "\n";
        result += textColor + TextData.GetText(100541) + numberColor + ((int)attrTable.m_avoidHurt).ToString() + "\n";
        result += textColor + TextData.GetText(100542) + numberColor + ((int)attrTable.m_easyHurt).ToString() + "\n";
        result += textColor + TextData.GetText(100543) + numberColor + ((int)attrTable.m_parryNew).ToString() + "\n";
        result += textColor + TextData.GetText(100544) + numberColor + ((int)attrTable.m_breakUp).ToString() + "\n";

        #endregion

        #region 附加属性
        result = result + "[37c4ff]";

        GetFloatAttrStr(attrTable.m_attackerDamagedAddRate, 188037, ref result);

        // The only rate shown when negative, passed as an absolute value because GetFloatAttrStr
        // skips anything not positive.
        if (attrTable.m_attackedDamagedAddRate < 0)
        {
            GetFloatAttrStr(Mathf.Abs(attrTable.m_attackedDamagedAddRate), 188038, ref result);            
        }
        GetFloatAttrStr(attrTable.m_physicAttackerAddRate, 188039, ref result);            

        GetFloatAttrStr(attrTable.m_magicAttackerAddRate, 188040, ref result);            

        GetFloatAttrStr(attrTable.m_defenseRate, 188041, ref result);

        GetFloatAttrStr(attrTable.m_magicDefenseRate, 188042, ref result);            

        GetFloatAttrStr(attrTable.m_dodgeRate, 188043, ref result);            

        GetFloatAttrStr(attrTable.m_hitRate, 188044, ref result);            

        GetFloatAttrStr(attrTable.m_critRate, 188045, ref result);            

        GetFloatAttrStr(attrTable.m_critValueRate, 188064, ref result);

        GetFloatAttrStr(attrTable.m_maxHPRate, 188046, ref result);

        GetFloatAttrStr(attrTable.m_moveSpeedRate, 188047, ref result);

        GetFloatAttrStr(attrTable.m_hurtSuperArmorRate, 188048, ref result);
        #endregion
        return result;
    }

    /// <summary>
    /// Appends one line for positive values only, as a percentage with at most one decimal. The
    /// value times 1000 is rounded with Math.Round, which rounds halves to even, then divided by
    /// 10, and a zero tenth drops the decimal. Examples: 0.12 gives 120 and shows "12"; 0.125 gives
    /// "12.5"; 0.12345 gives 123 and shows "12.3".
    /// </summary>
    private static void GetFloatAttrStr(float fValue, int nTextIndex, ref string strResult)
    {
        if (fValue > 0)
        {
            double showValue = System.Math.Round(fValue * 1000);
            string strShow = "";
            // The int cast of the rounded value decides whether the tenth digit is zero, choosing
            // between the f0 and f1 formats.
            if (((int)showValue % 10) == 0)
            {
                strShow = string.Format("{0:f0}", showValue / 10);
            }
            else
            {
                strShow = string.Format("{0:f1}", showValue / 10);
            }
            strResult = strResult + TextData.GetText(nTextIndex, strShow) + "\n";
        }
    }

    /// <summary>
    /// Appends positive stats, one formatted line each with the label and number colour codes, then
    /// a blank line and one remark line per buff id found in the resource tables. The trailing
    /// newline is removed before showStr is appended to result, so several calls can be joined. Ids
    /// that resolve to no ResBuff are skipped.
    /// </summary>
    public static void GetAttrShowString(CAttributeShowData attrData, List<int> buffIDs, ref string result)
    {
        string showStr = "";
        if (attrData.m_hp > 0)
        {
            showStr = showStr + TextData.GetText(193501, attrData.m_labelBBC, attrData.m_numberBBC, attrData.m_hp.ToString()) + "\n";
        }
        if (attrData.m_attack > 0)
        {
            showStr = showStr + TextData.GetText(193502, attrData.m_labelBBC, attrData.m_numberBBC, attrData.m_attack.ToString()) + "\n";
        }
        if (attrData.m_defense > 0)
        {
            showStr = showStr + TextData.GetText(193503, attrData.m_labelBBC, attrData.m_numberBBC, attrData.m_defense.ToString()) + "\n";
        }
        if (attrData.m_magicDefense > 0)
        {
            showStr = showStr + TextData.GetText(193504, attrData.m_labelBBC, attrData.m_numberBBC, attrData.m_magicDefense.ToString()) + "\n";
        }
        if (attrData.m_hit > 0)
        {
            showStr = showStr + TextData.GetText(193505, attrData.m_labelBBC, attrData.m_numberBBC, attrData.m_hit.ToString()) + "\n";
        }
        if (attrData.m_dodge > 0)
        {
            showStr = showStr + TextData.GetText(193506, attrData.m_labelBBC, attrData.m_numberBBC, attrData.m_dodge.ToString()) + "\n";
        }
        if (attrData.m_crit > 0)
        {
            showStr = showStr + TextData.GetText(193507, attrData.m_labelBBC, attrData.m_numberBBC, attrData.m_crit.ToString()) + "\n";
        }
        ResourceSys sysRS = GameRoot.GetGameSystem<ResourceSys>();

        if (null != buffIDs)
        {
            if (buffIDs.Count > 0)
            {
                // Separator between stats and buffs, added whenever any ids are given, even if
                // none resolve.
                showStr += "\n"; 
            }
            for (int i = 0; i < buffIDs.Count; ++i )
            {
                zenrelin.ResBuff buff = sysRS.GetEntry<zenrelin.ResBuffList>(buffIDs[i]) as zenrelin.ResBuff;
                if (null != buff)
                {
                    showStr = showStr + attrData.m_buffLabelBBC + buff.remark + '\n';
                }
            }
        }

        if (showStr.Length > 0)
        {
            // Every piece added ends with a newline, so cutting one character removes exactly the
            // last line break.
            int lastIndex = showStr.Length - "\n".Length;
            if (lastIndex < 0)
            {
                lastIndex = 0;
            }
            showStr = showStr.Substring(0, lastIndex);
        }

        result = result + showStr;
    }

    /// <summary>
    /// Input for GetAttrShowString: only positive stat fields produce lines. The three string
    /// fields default to empty, giving uncoloured text until a caller sets them.
    /// </summary>
    public class CAttributeShowData
    {
        public int m_hp;
        public int m_attack;
        public int m_dodge;
        public int m_crit;
        public int m_defense;
        public int m_hit;
        public int m_magicDefense;

        public string m_labelBBC = "";
        public string m_numberBBC = "";
        public string m_buffLabelBBC = "";
    }

    #endregion


    #region Color 转换

    /// <summary>
    /// Parses "r,g,b" with 0 to 255 components into a Color: "255,128,0" gives (1, about 0.502, 0).
    /// Any other number of parts returns white, and a non-integer part makes int.Parse throw.
    /// </summary>
    public static Color GetColorByStr(string strColor)
    {
        Color color = new Color(1, 1, 1);
        string[] strC = strColor.Split(',');
        if (strC.Length == 3)
        { 
        int r = int.Parse(strC[0]);
        int g = int.Parse(strC[1]);
        int b = int.Parse(strC[2]);
        color = new Color((float)r / 255.0f, (float)g / 255.0f, (float)b / 255.0f);
        }
        return color;
    }

    #endregion

    #region Joystick

    /// <summary>
    /// Sets up the movement joystick inside a window. The stick and the virtual screen are looked
    /// up and configured only when the ref argument is still null, but colour, position offset and
    /// the direction indicator are reset on every call. The window must contain "joystickBtn", and
    /// on first use "Move Joystick" and "virtualScreen".
    /// </summary>
    public static void InitJoyStick(Transform windowTrans, ref EasyJoystick Joystick, System.Action cb = null)
    {
        VirtualScreen vs = null;

        // GetTrans returns null for a null parent, so a missing "joystickBtn" only skips the alpha
        // change here.
        Transform joystickBtnTrans = GetTrans(GetTrans(windowTrans, "joystickBtn"), "btn_bg");
        if (joystickBtnTrans != null)
        {
            UISprite joystickBtn = joystickBtnTrans.GetComponent<UISprite>();
            joystickBtn.alpha = 0.65f;
        }

        if (Joystick == null)
        {
            Joystick = GetTrans(windowTrans, "Move Joystick").GetComponent<EasyJoystick>();

            SetActive(GetTrans(windowTrans, "virtualScreen"), true);
            vs = GetTrans(windowTrans, "virtualScreen").GetComponent<VirtualScreen>();
            vs.virtualHeight = TortaDorWindowMgr.Instance.GetScreenHeight();
            // The virtual width keeps the real screen's aspect ratio: a 1920 by 1080 screen with a
            // virtual height of 640 gives about 1137.8.
            vs.virtualWidth = (Screen.width * 1.0f) / (Screen.height * 1.0f) * vs.virtualHeight;
        }
        Joystick.touchColor = new Color(1.0f, 1.0f, 1.0f, 0.65f);

        Vector2 offsetPosition = Vector2.zero;
        offsetPosition.x = GetTrans(windowTrans, "joystickBtn").localPosition.x + GetTrans(windowTrans, "joystickBtn").parent.localPosition.x;
        // The button's y is the sum of its own and its parent's local y, subtracted from the
        // screen height: a button at 100 under a parent at 400 with height 640 gives 140.
        offsetPosition.y = TortaDorWindowMgr.Instance.GetScreenHeight() - (GetTrans(windowTrans, "joystickBtn").localPosition.y + GetTrans(windowTrans, "joystickBtn").parent.localPosition.y);

        offsetPosition.x += TortaDorWindowMgr.Instance.GetIphoneXOffset();

        //因为位置原点(0,0)在屏幕左下方,virtualHeight(640)
        Joystick.JoystickPositionOffset = offsetPosition;

        // Passing (0, 0) selects index -1, which hides every direction marker until input arrives.
        HandleJoyStickDir(windowTrans, 0, 0);

        if (cb != null)
        {
            // The callback runs last, after the joystick offset and direction markers are set.
            cb();
        }
    }

    /// <summary>
    /// Converts stick input into one of eight direction markers. The vector (-x, 0, -y) is turned
    /// into a yaw by LookRotation and rounded to the nearest 45-degree sector. Example: x = 0, y =
    /// 1 gives yaw 180, 180 / 45 + 0.5 = 4.5, index 4; x = 1, y = 0 gives yaw 270, index 6. Zero
    /// input gives -1.
    /// </summary>
    public static void HandleJoyStickDir(Transform windowTrans, float x, float y)
    {
        Transform dirRootTrans = TortaDorUITools.GetTrans(windowTrans, "dirRoot");
        int index = -1;
        if (x == 0 && y == 0)
        {
            index = -1;
        }
        else
        {
            Vector3 targetDir = new Vector3(-x, 0, -y);
            Quaternion quaternionDir = Quaternion.LookRotation(targetDir);
            float rotentY = quaternionDir.eulerAngles.y;
            // The modulo folds yaws near 360 back to 0: 350 degrees gives 8.28, which truncates to
            // 8 and becomes 0.
            index = ((int)((rotentY / 45) + 0.5)) % 8;
        }

        SetDir(dirRootTrans, index);
    }


    /// <summary>
    /// Shows only the child whose name equals the index as text, such as "0" to "7", and hides
    /// every other child; index -1 hides all of them unless a child is named "-1".
    /// </summary>
    public static void SetDir(Transform rootTrans, int index)
    {
        for (int i = 0; i < rootTrans.childCount; i++)
        {
            Transform currentDir = rootTrans.GetChild(i);
            if (currentDir.name == index.ToString())
            {
                SetActive(currentDir, true);
            }
            else
            {
                SetActive(currentDir, false);
            }
        }
    }

    #endregion

    /// <summary>
    /// Either argument null makes this a no-op. After reparenting, position, rotation and scale are
    /// reset so the child sits exactly on the new parent's origin.
    /// </summary>
    public static void SetParent(Transform pTrans, Transform trans)
    {
        if(trans != null && pTrans != null)
        {
            trans.parent = pTrans;

            trans.localPosition = Vector3.zero;
            trans.localEulerAngles = Vector3.zero;
            trans.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// 是否点击到了ui
    /// </summary>
    /// <param name="layer"></param>
    /// <returns></returns>
    public static bool CheckClickUI(int layer = -1)
    {
        bool result = false;
        if (Input.GetMouseButtonDown(0))
        {
            if (TortaDorWindowMgr.Instance == null)
                return false;

            RaycastHit hit = new RaycastHit();
            RaycastHit[] hits = null;

            if (layer == -1)
            {
                Vector3 v2 = TortaDorWindowMgr.Instance.GetMainWindowCamera().ScreenToViewportPoint(Input.mousePosition);
                Ray ray = TortaDorWindowMgr.Instance.GetMainWindowCamera().ViewportPointToRay(v2);
                hits = Physics.RaycastAll(ray);
            }
            else
            {
                // With a specific layer, a main window camera whose culling mask is anything but
                // exactly that layer makes the method report true without casting.
                if (TortaDorWindowMgr.Instance.GetMainWindowCamera().cullingMask != (1 << layer))
                {
                    return true;
                }
                // Screen to viewport and then viewport to ray yields the same ray as casting
                // straight from the screen point.
                Vector3 v2 = TortaDorWindowMgr.Instance.GetMainWindowCamera().ScreenToViewportPoint(Input.mousePosition);
                Ray ray = TortaDorWindowMgr.Instance.GetMainWindowCamera().ViewportPointToRay(v2);
                hits = Physics.RaycastAll(ray, Mathf.Infinity, 1<<layer);
            }
            result = false;
            // The loop has no break; result ends true if any hit qualifies, whatever the order of
            // the hits.
            for (int i = 0; i < hits.Length; i++)
            {
                hit = hits[i];
                if (hit.collider != null)
                {
                    GameObject go = hit.collider.gameObject;
                    if (go.layer != 5
                        && go.layer != 4
                        && go.layer != HandleMainCity2DWindow.m_currentLayer
                        && !CheckisBackGround(go, layer))
                    {
                        result = true;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// True when the object or one of its ancestors is named "background_ui_root". With layer -1 it
    /// always returns false, so background objects count as clicks in the all-layers mode.
    /// </summary>
    private static bool CheckisBackGround(GameObject gb, int layer)
    {
        if (gb == null || layer == -1)
        {
            return false;
        }

        Transform tempTrans = gb.transform;

        while (tempTrans != null && tempTrans.name != "background_ui_root")
        {
            tempTrans = tempTrans.parent;
        }
        return tempTrans != null;

    }

    /// <summary>
    /// Greys the widgets (and, with isButtonEnable, switches the collider off), or restores them.
    /// </summary>
    public static void SetGray(Transform trans, bool isGray, bool isButtonEnable = true, bool includeChildren = true)
    {
        if (trans == null)
        {
            return;
        }
        // Restoring sets white rather than each widget's earlier colour, so a custom tint is lost
        // after a grey and restore cycle.
        Color c = isGray ? Color.gray : Color.white;
        // With includeChildren, inactive descendants are greyed too because of the true argument.
        UIWidget[] widgets = includeChildren ? trans.GetComponentsInChildren<UIWidget>(true) : trans.GetComponents<UIWidget>();
        foreach (UIWidget w in widgets)
        {
            w.color = c;
        }
        // Only a collider on trans itself is toggled; colliders on children keep their state, and
        // isButtonEnable false leaves the collider untouched.
        Collider col = isButtonEnable ? trans.GetComponent<Collider>() : null;
        if (col != null)
        {
            col.enabled = !isGray;
        }
    }

    /// <summary>
    /// Only a UISprite on the node itself is tinted; other widget types and children are ignored,
    /// and an equal colour is not rewritten.
    /// </summary>
    public static void SetWidgetColor(Transform trans, Color setColor)
    {
        if(trans == null)
        {
            return;
        }

        UISprite widget = trans.GetComponent<UISprite>();
        if(widget != null)
        {
            if (widget.color != setColor)
            {
                widget.color = setColor;
            }
        }
    }
}
