/*
 * Animates one dropped reward (gold, experience or an item) from spawn to pickup through a small
 * step machine in m_step, advanced by one Update call per frame. The world constructor looks up
 * the resource entry, picks a prefab name and popup text by id, randomizes a launch velocity and
 * instantiates the prefab. Steps run 0 (wait for start time, play a drop sound), 1 (fall to the
 * ground), 2 (stay) and 3 (pickup effect and popup), and Update returns true once the drop is
 * finished. InitColor must run before an item drop is created, because item particle tints read
 * m_itemColor.
 */
using System;
using zenrelin;
using UnityEngine;

public class DropItem
{
    /// <summary>
    /// Particle tint per quality index 0 to 5, filled by InitColor from WindowRoot.m_qualityColor.
    /// </summary>
    private static Color[] m_itemColor = new Color[6];
    public static void InitColor()
    {
        for (int i = 0; i < 6; i++)
        {
            // Reads a "#RRGGBB"-style string: characters 1-2 are red, 3-4 green and 5-6 blue.
            // Dividing by 0x100 maps "FF" to 255/256, about 0.996, so a channel never reaches
            // exactly 1.
            string s = WindowRoot.m_qualityColor[i].Substring(1, 2);
            Color color = new Color();
            color.r = (float)Convert.ToInt32(s, 16) / 0x100;
            s = WindowRoot.m_qualityColor[i].Substring(3, 2);
            color.g = (float)Convert.ToInt32(s, 16) / 0x100;
            s = WindowRoot.m_qualityColor[i].Substring(5, 2);
            color.b = (float)Convert.ToInt32(s, 16) / 0x100;
            color.a = 1;
            m_itemColor[i] = color;
        }
    }

    private const float m_beforPickupTime = 1;
    private const float m_goldStayTime = 0.5f;
    private const float m_itemStayTime = 0.5f;
    private const float m_pickupEffectTime = 1;
    private const float m_pickUpTime = 3;
    private const float m_dispearDistance = 0.1f;
    private const float m_startSpeed = 3;
    private const float m_rotateSpeed = 0;
    private const float m_gravity = -50;
    /// <summary>
    /// ShowAndHideObject enables index 0 at step 2. CheckShowPickupEffectTime later hides index 0,
    /// and CheckStayTime enables index 1 at step 3.
    /// </summary>
    private string[] m_stepShowName = new string[] { "drop_outItem", "pickup_effect" };
    public int m_step = 0;
    public bool m_isItem = false;
    public string m_itemPath;
    public float m_startTime = 0;
    public float m_stayStartTime = 0;
    public float m_pickUpStartTime = 0;
    public GameObject m_gb = null;
    public Vector3 m_speed = new Vector3();
    public Vector3 m_originalPos = new Vector3();
    public string m_showText;
    public ResItem m_item;
    /// <summary>
    /// If no resource entry exists, this returns early with m_gb null and m_isItem false. Update
    /// then walks the gold/experience path, and the null checks skip every object access.
    /// </summary>
    public DropItem(GameObject drop_itemRoot, RateDropItem item, Vector3 pos, float start_time)
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        ResItem res = (ResItem)resourceSys.GetEntry<ResItemsList>(item.id);
        if (null == res)
        {
            return;
        }
        m_item = res;
        if (item.id == 100000)
        {
            m_showText = "+" + item.num + "G";
            m_itemPath = "DropGold";
            m_isItem = false;
        }
        else if (item.id == 100040)
        {
            m_showText = "+" + item.num;
            m_itemPath = "DropExp";
            m_isItem = false;
        }
        else
        {
            m_showText = WindowRoot.GetQualityColorByQuality((int)WindowRoot.GetQualityByAdvLevel(res.quality).x) + res.name + "x" + item.num;
            m_itemPath = "DropItem";
            m_isItem = true;
        }
        // The y component is m_startSpeed squared times a random factor: 3 * 3 * 0.8..1.2 gives
        // 7.2 to 10.8 upward. The x and z components fall within ±3.6.
        m_speed = new Vector3(UnityEngine.Random.Range(-1.0f, 1.0f), m_startSpeed, UnityEngine.Random.Range(-1.0f, 1.0f)) * (m_startSpeed * UnityEngine.Random.Range(0.8f, 1.2f));
        m_startTime = start_time;
        InitDropItem(drop_itemRoot, pos, res.quality);
    }
    /// <summary>
    /// Builds only the item data and popup text. No object is instantiated, and m_speed and
    /// m_startTime keep their defaults.
    /// </summary>
    public DropItem(int itemid, int num)
    {
        ResItem res = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(itemid);
        if (null == res)
        {
            return;
        }
        m_item = res;
        m_showText = WindowRoot.GetQualityColorByQuality((int)WindowRoot.GetQualityByAdvLevel(res.quality).x) + res.name + "x" + num;
        m_itemPath = "DropItem";
        m_isItem = true;
    }
    private void InitDropItem(GameObject gb, Vector3 pos, int quality)
    {
        GameObject item = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, m_itemPath);
        item.transform.parent = gb.transform;
        if (m_isItem)
        {
            ParticleSystem[] emittter = item.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < emittter.Length; i++)
            {
                // The quality from GetQualityByAdvLevel minus one indexes m_itemColor, so it must
                // lie in 1..6.
                emittter[i].startColor = m_itemColor[(int)WindowRoot.GetQualityByAdvLevel(quality).x - 1];
            }
        }
        m_gb = item;
        // The drop starts one unit above pos, and m_originalPos stores this start of the
        // trajectory that DropOut uses.
        m_gb.transform.position = pos + new Vector3(0, 1.0f, 0);
        m_originalPos = m_gb.transform.position;
        m_step = 0;
        item.SetActive(true);
    }
    private void ShowAndHideObject(GameObject ob, int step)
    {
        if (null == ob)
        {
            return;
        }
        for (int i = 0; i < 2; i++)
        {
            // Shows the child at index step - 2 and hides the other. Step 2 shows index 0, step 3
            // would show index 1, and any other step hides both.
            if (i == step - 1 - 1)
            {
                ob.transform.FindChild(m_stepShowName[i]).gameObject.SetActive(true);
            }
            else
            {
                ob.transform.FindChild(m_stepShowName[i]).gameObject.SetActive(false);
            }
        }
    }
    private float GetGroundHeight(Transform trans)
    {
        Ray ray = new Ray(trans.position + new Vector3(0, 0.5f, 0), new Vector3(0, -1.0f, 0));
        RaycastHit hit = new RaycastHit();
        // The ray starts 0.5 above the object, runs 100 units down and hits only the Ground layer.
        // The hit result is not checked, so on a miss hit.point is the default zero vector and the
        // height reads 0.
        Physics.Raycast(ray, out hit, 100, (1 << LayerMask.NameToLayer("Ground")));
        return hit.point.y;
    }
    private void DropOut()
    {
        // Gold and experience skip the fall and enter the stay step at once.
        if (!m_isItem)
        {
            m_step = 2;
            m_stayStartTime = GameRoot.m_gameTime;
            return;
        }
        if (null == m_gb)
        {
            return;
        }
        float groundHeight = GetGroundHeight(m_gb.transform);
        float localTime = GameRoot.m_gameTime - m_startTime;
        // Applies p = p0 + v*t + 0.5*g*t^2 with g = -50. For vy = 9 the apex comes at t = 0.18 s,
        // 0.81 above the start, and the drop falls back past the start near t = 0.36 s.
        m_gb.transform.position = m_originalPos + m_speed * localTime + 0.5f * new Vector3(0, m_gravity, 0) * localTime * localTime;
        // With m_rotateSpeed at 0, the angles stay at zero.
        m_gb.transform.localEulerAngles = new Vector3(m_speed.z, 0, m_speed.x) * m_rotateSpeed * localTime;
        // Once below ground plus m_dispearDistance, the item is clamped to that height, its angles
        // reset and it enters step 2.
        if (m_gb.transform.position.y < groundHeight + m_dispearDistance)
        {
            Vector3 pos = m_gb.transform.position;
            pos.y = groundHeight + m_dispearDistance;

            m_gb.transform.position = pos;
            m_gb.transform.localEulerAngles = new Vector3(0, 0, 0);
            m_step = 2;
            m_stayStartTime = GameRoot.m_gameTime;
            ShowAndHideObject(m_gb, 2);
        }
    }
    /// <summary>
    /// An item returns true 0.5 s after landing. Gold and experience instead move to step 3 after 1
    /// s and enable the pickup effect child, still returning false.
    /// </summary>
    bool CheckStayTime()
    {
        if (m_isItem)
        {
            if ((GameRoot.m_gameTime - m_stayStartTime) >= m_itemStayTime)
            {
                return true;
            }
        }
        else
        {
            if ((GameRoot.m_gameTime - m_stayStartTime) >= m_beforPickupTime)
            {
                m_step = 3;
                if (m_gb != null)
                {
                    Transform pickupEffect = m_gb.transform.FindChild(m_stepShowName[1]);
                    if (pickupEffect != null)
                    {
                        pickupEffect.gameObject.SetActive(true);
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Makes the popup event and pickup sound fire only once per drop.
    /// </summary>
    bool m_flagShowText = false;
    bool CheckShowPickupEffectTime()
    {
        // Steps 2 and 3 share m_stayStartTime, so the step-3 entry at 1 s already passes this 0.5
        // s check. The drop then finishes 2 s after the stay began.
        if ((GameRoot.m_gameTime - m_stayStartTime) >= m_goldStayTime)
        {
            if (false == m_flagShowText)
            {
                m_flagShowText = true;

                if (m_gb != null)
                {
                    m_gb.transform.FindChild(m_stepShowName[0]).gameObject.SetActive(false);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePickupPopup, this);

                    SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_PickMoney);
                }
            }
        }

        if ((GameRoot.m_gameTime - m_stayStartTime) >= m_pickupEffectTime + m_beforPickupTime)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Enables only the child whose name matches child_name and disables all its siblings.
    /// </summary>
    void ShowChild(Transform parent, string child_name)
    {
        Transform trans;
        for (int i = 0; i < parent.childCount; ++i)
        {
            trans = parent.GetChild(i);
            if (null != trans)
            {
                NGUITools.SetActive(trans.gameObject, trans.name == child_name ? true : false);
            }
        }
    }
    /// <summary>
    /// Strict &gt; means step 0 waits until game time passes m_startTime. Each call runs at most
    /// one step branch, so a transition takes effect on the next frame.
    /// </summary>
    public bool Update()
    {
        bool destoryed = false;
        if (0 == m_step && GameRoot.m_gameTime > m_startTime)
        {
            if (m_isItem)
            {
                SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_DropItem);
            }
            else
            {
                SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_DropMoney);
            }
            m_step = 1;
            ShowAndHideObject(m_gb, 2);
        }
        else if (1 == m_step)
        {
            DropOut();
        }
        else if (2 == m_step)
        {
            destoryed = CheckStayTime();
        }
        else if (3 == m_step)
        {
            destoryed = CheckShowPickupEffectTime();
        }
        return destoryed;
    }
}
