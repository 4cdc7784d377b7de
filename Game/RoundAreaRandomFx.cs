/*
 * Spawns copies of an effect prefab at random points inside a circle around this object for a
 * limited time after an optional delay, then deactivates the object. Init may copy all settings
 * from a RoundAreaRandomFxData component, and it must succeed for Update to do anything. OnEnable
 * starts a run and OnDisable resets it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoundAreaRandomFx : MonoBehaviour
{
    public GameObject FxObject;

    public int radius;
    public float time;
    public int init_num;

    public float delay;//延迟多久开始发射
    public float Interval = 1f;//每个特效发时间隔
    public float createFxDuration;//每个特效的持续时间

    /// <summary>
    /// Stays false if init_num is 0 or an instantiate fails, which keeps Update idle.
    /// </summary>
    private bool m_available;
    /// <summary>
    /// 0 means idle; a run starts at 1, so the elapsed seconds are m_showTime - 1.
    /// </summary>
    private float m_showTime;
    /// <summary>
    /// Drops made in the current run; each new drop waits until the time elapsed after the delay
    /// exceeds m_dropNum * Interval.
    /// </summary>
    private int m_dropNum;


    private List<GameObject> fx_list = new List<GameObject>();

    private RoundAreaRandomFxData randomFXData;
    public void Init()
    {
        randomFXData = this.GetComponent<RoundAreaRandomFxData>();
        if (randomFXData != null)
        {
            FxObject = randomFXData.FxObject;
            Interval = randomFXData.Interval;
            radius = randomFXData.radius;
            time = randomFXData.time;
            init_num = randomFXData.init_num;
            delay = randomFXData.delay;
            createFxDuration = randomFXData.createFxDuration;
        }


        for (int i = 0; i < init_num; i++)
        {
            GameObject obj = Instantiate(FxObject) as GameObject;
            if (obj == null)
            {
                m_available = false;
                return;
            }

            m_available = true;

            NGUITools.SetActive(obj, false);
        }
    }

    void OnEnable()
    {
        if (FxObject == null)
        {
            return;
        }

        // A null FxObject leaves m_showTime at 0, so nothing plays for this enable.
        m_showTime = 1;
    }

    void OnDisable()
    {
        m_showTime = 0;
        m_dropNum = 0;
    }

    void Update()
    {
        if (m_available && m_showTime > 0)
        {
            if ((m_showTime - 1) < delay)
            {//延迟期
                m_showTime += Time.deltaTime;

                return;
            }

            m_showTime += Time.deltaTime;

            // Example: with delay 1, time 2 and Interval 0.5, at most one drop happens per frame,
            // once past 0, 0.5, 1.0 and 1.5 seconds after the delay (4 drops), and the object
            // turns off after 6 seconds elapsed.
            if ((m_showTime - 1) > (3 + time + delay))
            {
                this.gameObject.SetActive(false);
            }
            else
            {
                if ((m_showTime - 1 - delay) > m_dropNum * Interval && (m_showTime - 1 - delay) <= time)
                {
                    GameObject go = Instantiate(FxObject) as GameObject;

                    float item_r = UnityEngine.Random.Range(0f, radius);
                    // Sin and Cos share one random angle, so every point lies within radius.
                    float item_angle = UnityEngine.Random.Range(0, Mathf.PI * 2);
                    float item_z = Mathf.Sin(item_angle) * item_r;
                    float item_x = Mathf.Cos(item_angle) * item_r;

                    // The Y offset is 0, so every point stays at this object's height.
                    UnityEngine.Vector3 item_pos = new UnityEngine.Vector3(item_z, 0, item_x);

                    go.transform.position = (item_pos + this.transform.position);

                    TortaDorTools.SetActive(go, true);

                    AttackItemCtrl attCtrl = TortaDorTools.GetOrAddComponent<AttackItemCtrl>(go);
                    attCtrl.Init(null, createFxDuration);

                    m_dropNum++;
                }
            }
        }
    }
}
