/*
 * Editor-side marker for one map element: its point type and serialized settings decide which
 * preview prefab is spawned beneath it, what the object is named and where it sits in the scene
 * hierarchy. OnDrawGizmos runs on scene-view repaints and does three jobs: it draws spheres for
 * doors and traps, it settles portal id clashes through the static m_portalDic, and it compares
 * each edited value with its m_temp copy. When any of them differs, it calls UpdateViewGB. For
 * most types that rebuilds the preview through LoadView and regroups the object through
 * UpdateGroup or GetParent. A failed rebuild rolls the edited values back to the m_temp copies,
 * while a successful one adopts them.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using tools;

//这个是编辑器下的工具类,用来存储
public class MapEditPoint : MonoBehaviour
{
    // 门的种类 (PT_Door 的 m_level), 与 GameStateTool 建门的取值一致
    public enum doorType
    {
        /// <summary>
        /// Door and BossDoor draw gizmos of radius 5 and the _guiyu variants radius 10. DoorRight
        /// draws no gizmo but has its own prefab.
        /// </summary>
        Door = 0,
        BossDoor = 1,
        DoorRight = 2,
        Door_guiyu = 3,
        BossDoor_guiyu = 4,
    }

    /// <summary>
    /// Shared by every MapEditPoint, this maps a portal id to the transform that owns it, so a
    /// second portal cannot keep an id that is already taken. An entry whose object was destroyed
    /// compares equal to null and is pruned when it is seen.
    /// </summary>
    public static Dictionary<int, Transform> m_portalDic = new Dictionary<int, Transform>();
    public static Dictionary<int, Transform> m_starisDisc = new Dictionary<int, Transform>();
    private static bool m_hasInitTable = false;
	//这个变量定义了当前这个被点到底是干嘛的，创建怪物点、英雄等
	[SerializeField]
	private PointType _m_pointType = default(PointType);
	/// <summary>
	/// Unlike the numeric setters, this one touches no m_temp field, and the type is not part of
	/// the change check, so changing the type alone does not trigger a rebuild in OnDrawGizmos.
	/// </summary>
	public PointType m_pointType
	{
		get { return _m_pointType; }
		set { _m_pointType = value; }
	}

    /// <summary>
    /// Radius of the yellow gizmo drawn for trap points.
    /// </summary>
    [SerializeField]
    public float m_areaRedius;
    [SerializeField]
    private int _m_batch;//波次，大于0
	/// <summary>
	/// Setting through the property also updates m_tempBatch, so OnDrawGizmos sees no difference
	/// and does not rebuild. Only edits to the serialized _m_batch itself, such as those made in
	/// the Inspector, differ from the copy and trigger UpdateViewGB.
	/// </summary>
	public int m_batch 
    {
        set 
        {
            _m_batch = value;
            m_tempBatch = value;
        }
        get { return _m_batch; }
    }
    
    /// <summary>
    /// Last batch value that was applied successfully. OnDrawGizmos restores _m_batch from it when
    /// UpdateViewGB fails.
    /// </summary>
    [SerializeField]
    private int m_tempBatch;

    [SerializeField]
    private int _m_pass;//关卡、默认关卡、
    /// <summary>
    /// The pass also names the top group node Pass&lt;pass&gt; that GetParent finds or creates.
    /// </summary>
    public int  m_pass{
        set {
            _m_pass = value;
            m_tempPass = value;
        }
        get { return _m_pass; }
    }

    [SerializeField] 
    private int m_tempPass;

    [SerializeField]
	private int _m_id;//唯一ID
	/// <summary>
	/// Besides syncing m_tempId, this marks the portal as initialised, which stops OnDrawGizmos
	/// from running its id-clash check on this point.
	/// </summary>
	public int  m_id{
        set {
            _m_id = value;
            m_tempId = _m_id;
            m_hasInitPortal = true;
        }
        get { return _m_id; }
    }
    [SerializeField] 
    private int m_tempId;

    [SerializeField]
    private int _m_level;//怪物等级或者传送方向等
    public int m_level
    {
        set {
            _m_level = value;
            m_tempLevel = value;
        }
        get { return _m_level; }
    }
    [SerializeField] 
    private int m_tempLevel;

    [SerializeField]
    private float _m_scale = 1.0f;//缩放比例
    /// <summary>
    /// The scale is applied to the preview child in LoadView, and its copy is compared with exact
    /// float equality in OnDrawGizmos.
    /// </summary>
    public float m_scale
    {
        set
        {
            _m_scale = value;
            m_tempScale = value;
        }
        get { return _m_scale; }
    }

    [SerializeField]
    private float m_tempScale = 1.0f;

    [SerializeField]
    private bool _m_willChat = false;

    public bool m_willChat 
    {
        get { return _m_willChat; }
        set { _m_willChat = value; }
    }

    //判断该点应该在哪个波次中进行触发
    [SerializeField]
    private int _m_cutSceneBatch = 0;//CutScene波次
    public int m_cutSceneBatch 
    {
        get { return _m_cutSceneBatch; }
        set { _m_cutSceneBatch = value; }
    }

    //传送门出生需要将终点传送门输入
    [SerializeField]
    private int _m_toPortalID;//终点传送门ID
    public int m_toPortalID
    {
        get { return _m_toPortalID; }
        set { _m_toPortalID = value; }
    }
    /// <summary>
    /// Not serialized, so Unity does not store it with the scene. While it is false, OnDrawGizmos
    /// checks a portal's id against m_portalDic.
    /// </summary>
    private bool m_hasInitPortal = false;


    //需要显示出来怪物头顶上的气泡
    [SerializeField]
    private bool _m_needShowUIAnim = true;
	public bool m_needShowUIAnim
	{
		get { return _m_needShowUIAnim; }
		set { _m_needShowUIAnim = value; }
	}

    //如果是陷阱那么有陷阱的相关属性
    [SerializeField]
    private int _m_trapType =-1;
    public int m_trapType
    {
        get { return _m_trapType; }
        set { _m_trapType = value; }
    }
    [SerializeField]
    private int _m_triggerType= -1;
    public int m_triggerType
    {
        get { return _m_triggerType; }
        set { _m_triggerType = value; }
    }
    [SerializeField]
    private int _m_triggerTime = -1;
    public int m_triggerTime
    {
        get { return _m_triggerTime; }
        set { _m_triggerTime = value; }
    }

    //自动设置陷阱播放动画的间隔时间
    [SerializeField]
    private float _m_trapIntervalTime;
    public float m_trapIntervalTime
    {
        get { return _m_trapIntervalTime; }
        set { _m_trapIntervalTime = value; }
    }

    //触发陷阱会触发其他机关
    [SerializeField]
    private int _m_trapColliderTriggerId = 0;
    public int m_trapColliderTriggerId
    {
        get { return _m_trapColliderTriggerId; }
        set { _m_trapColliderTriggerId = value; }
    }

    //标示这个陷阱是一次性的还是可以重复禁止的
    [SerializeField]
    private bool _m_trapTriggerEnd = false;
    public bool m_trapTriggerEnd
    {
        get { return _m_trapTriggerEnd; }
        set { _m_trapTriggerEnd = value; }
    }
    
    //相机位置交给cutScene生成器去做设置
    public Vector3 m_Camera = new Vector3(0,0,0);
    public Vector3 m_CameraEulerAngles = new Vector3(0,0,0);

	//选中显示模型
	[SerializeField]
	private GameObject m_viewGB;
    /// <summary>
    /// Child count of the point's parent, captured before regrouping and used as the last part of
    /// the name in UpdateGroup. Types that never set it keep the earlier value, which is 0 on a new
    /// point.
    /// </summary>
    private int m_index;
    /// <summary>
    /// Base name that UpdateGroup combines with pass, batch and m_index.
    /// </summary>
    private string m_name = "";
    /// <summary>
    /// Unity calls this on every scene-view repaint in the editor, so it also acts as the polling
    /// loop that notices edited values.
    /// </summary>
    void OnDrawGizmos()
    {
		switch (_m_pointType)
		{
			case PointType.PT_Door:
                // Boss doors are drawn red and normal doors green, and the _guiyu variants get
                // radius 10 instead of 5. DoorRight (2) has no branch here.
                if (_m_level == (int)doorType.BossDoor_guiyu)
				{
                    Gizmos.color = new Color(1, 0, 0, 0.5f);
					Gizmos.DrawSphere(transform.position,10);
				}
                else if (_m_level == (int)doorType.BossDoor)
                {
					Gizmos.color = new Color(1, 0, 0, 0.5f);
					Gizmos.DrawSphere(transform.position,5);
                }
                else if (_m_level == (int)doorType.Door_guiyu)
				{
					Gizmos.color = new Color(0, 1, 0, 0.5f);
					Gizmos.DrawSphere(transform.position,10);
				}
                else if (_m_level == (int)doorType.Door)
                {
					Gizmos.color = new Color(0, 1, 0, 0.5f);
					Gizmos.DrawSphere(transform.position,5);
                }
			break;
			case PointType.PT_Portal:
				// If the id's owner was destroyed, the entry is dropped and the id is free for
				// this portal. If another live portal owns the id, this one takes the lowest free
				// id: with 0, 1 and 2 taken, a copy holding 1 moves to 3. Setting m_tempId to -1
				// forces the change check below to rebuild, and in UpdateViewGB Remove(-1) leaves
				// the other portal's entry alone.
				if (!m_hasInitPortal)
				{
					if (m_portalDic.ContainsKey(_m_id))
					{
						if (m_portalDic[_m_id] == null)
						{
							m_portalDic.Remove(_m_id);
						}
						else if (m_portalDic[_m_id] != transform)
						{
							_m_id = 0;
							while (m_portalDic.ContainsKey(_m_id))
							{
								_m_id += 1;
							}
							m_tempId = -1;
						}
						// The flag is set only when the id was found in the map, so an
						// unregistered id leaves it false and the check repeats on later repaints.
						m_hasInitPortal = true;
					}
				}
			break;
			case PointType.PT_Trap:
				Gizmos.color = new Color(1, 1, 0, 0.5f);
				Gizmos.DrawSphere(transform.position, m_areaRedius);
			break;
            case PointType.PT_Monster:

            break;
            case PointType.PT_Player:

            break;
			case PointType.PT_DynamicBarrier:

			break;
		}
        // Each m_temp field holds the value last applied. Any serialized field that no longer
        // matches its copy marks the point as changed.
        bool changed = false;
        if (m_tempId != _m_id)
        {
            // Dropping a stale entry for the new id matters here: otherwise UpdateViewGB would see
            // a key held by a different (destroyed) transform and refuse the id as taken.
            if (m_pointType == PointType.PT_Portal && m_portalDic.ContainsKey(_m_id))
            {
                if (m_portalDic[_m_id] == null)
                {
                    m_portalDic.Remove(_m_id);
                }
            }
            changed = true;
        }
        if (m_tempLevel != _m_level)
            changed = true;

        if (m_tempPass != _m_pass)
            changed = true;

        if (m_tempBatch != _m_batch)
            changed = true;

        if (m_tempScale != _m_scale)
        {
            changed = true;
        }

        // A failed rebuild, for example a monster id missing from the tables, reverts all five
        // fields to the last good values. Success records the new values, so the next repaint sees
        // no change.
        if (changed)
        {

            if (!UpdateViewGB())
            {
                _m_id = m_tempId;
                _m_level = m_tempLevel;
                _m_pass = m_tempPass;
                _m_batch = m_tempBatch;
                _m_scale = m_tempScale;
            }
            else
            {
                m_tempId = _m_id;
                m_tempLevel = _m_level;
                m_tempPass = _m_pass;
                m_tempBatch = _m_batch;
                m_tempScale = _m_scale;
            }
        }
    }
	//更新编辑点的具体展示物体

	//当Csv表更新和创建该编辑点的时候 调用
	public bool UpdateViewGB()
	{
		switch(_m_pointType)
		{
		case PointType.PT_Monster:
		case PointType.PT_RTPVEBoss:
            case PointType.PT_RTPVEColumn:
            {
                // The point's id selects the monster row and m_level the model row. If the lookup
                // fails, nothing in the scene is touched, because the old preview is destroyed
                // only after the check.
                MapEditorMonsterData md = new MapEditorMonsterData(_m_id, m_level);
                if (md .m_hasInit)
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/Enemy/Sample Monster/" + md.m_modelPath);
                    // UpdateGroup below rewrites this name from m_name, pass, batch and m_index.
                    // With m_name A, pass 2, batch 1 and 4 children under the current parent, the
                    // result is A_2_1_4.
                    transform.name = md.m_name + "_" + _m_pass + "_" + m_batch + "_" + transform.parent.childCount;

                    // The table scale goes on the point itself, on top of the m_scale that
                    // LoadView puts on the preview child.
                    transform.localScale = Vector3.one * md.m_modelScale;

                    this.m_name = md.m_name;
                    // Captured before UpdateGroup moves the point, so it counts the children of
                    // the old parent.
                    m_index = transform.parent.childCount;
                    UpdateGroup();
                    return true;
                }
                return false;
            }
		case PointType.PT_HideMonster:
            {
                MapEditorMonsterData md = new MapEditorMonsterData(_m_id, m_level);
                if (md.m_hasInit)
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/Enemy/Sample Monster/" + md.m_modelPath);
                    transform.name = md.m_name + "_" + _m_pass + "_" + m_batch + "_" + transform.parent.childCount+"hide";
                    transform.localScale = Vector3.one * md.m_modelScale;

                    this.m_name = md.m_name;
                    m_index = transform.parent.childCount;
                    UpdateGroup();
                    return true;
                }
				return false;
            }
		case PointType.PT_Player:
		case PointType.PT_WorldBossNPC:
        case PointType.PT_SpecailPlayer:
            {
                // Player-like points need no table lookup and always use the same hero prefab.
                // m_index is not refreshed here.
                if (m_viewGB != null)
                {
                    DestroyImmediate(m_viewGB);
                }
                m_viewGB = LoadView("Prefab/Player/Hero/male@male_mo_02");
                transform.name = "Hero";
                this.m_name = "Hero";
                
                UpdateGroup();
                return true;
            }
        case PointType.PT_Door:
			{
				if (m_viewGB != null) DestroyImmediate(m_viewGB);
				// m_level is cast to doorType, and values outside the enum fall to the default and
				// show the plain Door prefab.
				switch((doorType)m_level)
				{
					case doorType.Door:
					{
						m_viewGB = LoadView("Prefab/MapElement/Door");
					}
					break;
					case doorType.BossDoor:
					{
						m_viewGB = LoadView("Prefab/MapElement/BossDoor");
					}
					break;
					case doorType.DoorRight:
					{
						m_viewGB = LoadView("Prefab/MapElement/DoorRight");
					}
					break;
					case doorType.Door_guiyu:
					{
						m_viewGB = LoadView("Prefab/MapElement/Door_guiyu");
					}
					break;
					case doorType.BossDoor_guiyu:
					{
						m_viewGB = LoadView("Prefab/MapElement/BossDoor_guiyu");
					}
					break;
					default:
					{
						m_viewGB = LoadView("Prefab/MapElement/Door");
					}
					break;
				}
				this.m_name = "Door";
				UpdateGroup();
				return true;
			}
            case PointType.PT_DynamicBarrier:
                {
                    this.m_name = "DynamicBarrier";
                    if (m_viewGB != null) DestroyImmediate(m_viewGB);
                    // m_level selects the prefab through DynamicBarrierType, the same way doors
                    // use doorType.
                    switch ((DynamicBarrierType)m_level)
                    {
                        case DynamicBarrierType.normal:
                            m_viewGB = LoadView("Prefab/MapElement/DynamicBarrier");
                            break;
                        case DynamicBarrierType.bridge:
                            m_viewGB = LoadView("Prefab/MapElement/DynamicBarrier_bridge");
                            break;
                        case DynamicBarrierType.junmalan:
                            m_viewGB = LoadView("Prefab/MapElement/junmalan_01");
                            break;
                        case DynamicBarrierType.box:
                            m_viewGB = LoadView("Prefab/MapElement/box_01");
                            break;
                        case DynamicBarrierType.mutong:
                            m_viewGB = LoadView("Prefab/MapElement/Mutong");
                            break;
                        case DynamicBarrierType.caoduo:
                            m_viewGB = LoadView("Prefab/MapElement/caoduo");
                            break;
                        case DynamicBarrierType.poche:
                            m_viewGB = LoadView("Prefab/MapElement/Poche");
                            break;
                    }
                    UpdateGroup();
                    return true;
                }
            case PointType.PT_BeautyGirlBroken:
                {
                    MapEditorMonsterData md = new MapEditorMonsterData(_m_id, m_level);
                    if (md.m_hasInit)
                    {
                        if (m_viewGB != null)
                        {
                            DestroyImmediate(m_viewGB);
                        }
                        // Breakable objects take their model path from the monster table but load
                        // it from MapElement rather than the enemy folder.
                        m_viewGB = LoadView("Prefab/MapElement/" + md.m_modelPath);
                        transform.name = "BeautyGirlBroken";
                        this.m_name = "BeautyGirlBroken";
                        UpdateGroup();
                        return true;
                    }
                    return false;

                }
            case PointType.PT_Crow:
                {
                    if (m_viewGB != null) DestroyImmediate(m_viewGB);
                    m_viewGB = LoadView("Prefab/MapElement/npc@wuya");
                    this.m_name = "Crow";

                    UpdateGroup();
                    return true;
                }
            case PointType.PT_Broken:
                {
                    MapEditorMonsterData md = new MapEditorMonsterData(_m_id, m_level);
                    if (md.m_hasInit)
                    {
                        if (m_viewGB != null)
                        {
                            DestroyImmediate(m_viewGB);
                        }
                        m_viewGB = LoadView("Prefab/MapElement/" + md.m_modelPath);
                        this.m_name = "Broken";
                        UpdateGroup();
                        return true;

                    }
                    return false;
                }
            case PointType.PT_NPC:
                {
                    MapEditorMonsterData md = new MapEditorMonsterData(_m_id, m_level);
                    if (md.m_hasInit)
                    {
                        if (m_viewGB != null)
                        {
                            DestroyImmediate(m_viewGB);
                        }
                        m_viewGB = LoadView("Prefab/Enemy/Sample Monster/" + md.m_modelPath);
                        transform.name = "PlayerCutScene";
                        this.m_name = "PlayerCurScene";
                        UpdateGroup();
                        return true;

                    }
                    return false;
                }
			case PointType.PT_Trap: //陷阱和怪物显示的模型是一样的
				{
					MapEditorMonsterData md = new MapEditorMonsterData(_m_id,m_level);
					if(md.m_hasInit)
					{
						if(m_viewGB!=null)
						{
							DestroyImmediate(m_viewGB);
						}
						m_viewGB =  LoadView("Prefab/Enemy/Sample Monster/"+md.m_modelPath);
                        transform.name = md.m_name + "_" + _m_pass + "_" + m_batch + "_" + transform.parent.childCount;
						this.m_name = md.m_name;
                        m_index = transform.parent.childCount;
						UpdateGroup();
						return true;
					}
					return false;
				}
            case PointType.PT_TrapTriggerBox:
                {
                    if (m_viewGB != null) DestroyImmediate(m_viewGB);
                    m_viewGB = LoadView("Prefab/MapElement/TrapTriggerBox");
                    this.m_name = "TrapTriggerBox";
                    UpdateGroup();
                    return true;
                }
            case PointType.PT_PlayerCutScene:
                {
                    MapEditorMonsterData md = new MapEditorMonsterData(_m_id, m_level);
                    if (md.m_hasInit)
                    {
                        if (m_viewGB != null)
                        {
                            DestroyImmediate(m_viewGB);
                        }
                        m_viewGB = LoadView("Prefab/Enemy/Sample Monster/" + md.m_modelPath);
                        transform.name = md.m_name + "_" + _m_pass + "_" + m_batch + "_" + transform.parent.childCount;
                        this.m_name = md.m_name;
                        m_index = transform.parent.childCount;
                        UpdateGroup();
                        return true;
                    }
                    return false;
                }
            case PointType.PT_CutSceneDoor:
                {
                    if (m_viewGB != null) DestroyImmediate(m_viewGB);
                    m_viewGB = LoadView("Prefab/MapElement/CutSceneDoor");
                    // Cut-scene doors carry the cut-scene batch in their base name. With pass 1,
                    // batch 2, cut-scene batch 3 and m_index 0, UpdateGroup yields
                    // CutSceneTriggerDoor_1_2_3_1_2_0.
                    this.m_name = "CutSceneTriggerDoor_" + _m_pass + "_" + m_batch + "_" + m_cutSceneBatch;
                    UpdateGroup();
                
                }
                return true;
            case PointType.PT_PlayerMonster:
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/Player/Hero/male@male_mo_02");
                    transform.name = "PlayerMonster";
                    this.m_name = transform.name;
                    m_index = transform.parent.childCount;
                    UpdateGroup();
                    return true;
                }
            case PointType.PT_RTPVPPlayer:
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/Player/Hero/female@female_mo_02");
                    transform.name = "RTPVPPlayer";
                    this.m_name = transform.name;
                    m_index = transform.parent.childCount;
                    UpdateGroup();
                    return true;
                }
            case PointType.PT_NPCPassDoor://跨关的NPC的门
                {
                    if (m_viewGB != null) DestroyImmediate(m_viewGB);
                    m_viewGB = LoadView("Prefab/MapElement/Door");
                    this.m_name = "NPCPassDoor";
                    UpdateGroup();
                    return true;
                }
            case PointType.PT_StropTriggerBox:
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/MapElement/StropTriggerBox");
                    this.m_name = "StropTriggerBox";
                    UpdateGroup();
                    return true;
                }
            case PointType.PT_LinePoint:
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/MapElement/LinePoint");
                    this.m_name = "LinePoint";
                    UpdateGroup();
                    return true;
                }
            case PointType.PT_GuiyuStaris:
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/MapElement/guiyu_louti");
                    this.m_name = "guiyulouti";
                    UpdateGroup();
                    return true;
                }
            case PointType.PT_GuiyuStarisTrigger:
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/MapElement/guiyuloutitriggerbox");
                    this.m_name = "GuiYuLouTiTriggerBox";
                    UpdateGroup();
                    return true;
                }
            case PointType.PT_GuiyuElevaltorTrigger:
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/MapElement/guiyuElevaltortirgger");
                    this.m_name = "GuiYu_Elevaltor";
                    UpdateGroup();
                    return true;
                }
            case PointType.RT_ThunderTrigger:
                {
                    if (m_viewGB != null)
                    {
                        DestroyImmediate(m_viewGB);
                    }
                    m_viewGB = LoadView("Prefab/MapElement/Thundertirgger");
                    this.m_name = "Thundertirgger";
                    UpdateGroup();
                    return true;
                }
            case PointType.PT_Portal:
			{
					// Refuses an id already registered to another portal.
					if(m_portalDic.ContainsKey(_m_id) && m_portalDic[_m_id] != transform)
					{
						return false;
					}
					// Moves this portal's entry from its previous id, m_tempId, to the current
					// one.
					m_portalDic.Remove(m_tempId);
					m_portalDic.Add(_m_id,transform);
					
					if(m_viewGB!=null)
					{
						DestroyImmediate(m_viewGB);
					}
                    // m_level 1 selects the guiyu portal, and any other level shows the standard
                    // one.
                    if (m_level == 1)
                    {
                        m_viewGB = LoadView("Prefab/MapElement/Portal_guiyu");
                    }
                    else
                    {
                        m_viewGB = LoadView("Prefab/MapElement/Portal");
                    }
					
					this.m_name = "Portal_"+_m_id;
					transform.name = m_name;
					// Calls GetParent directly instead of UpdateGroup, so the name stays
					// Portal_<id> with no pass or batch suffix: id 7 gives Portal_7.
					GetParent();
					return true;
			}
             case PointType.PT_RTPVPSafeAreaDoor:
				{
                    m_name = "SafeAreaDoor_" + m_id;
					if (m_viewGB != null) DestroyImmediate(m_viewGB);
					m_viewGB = LoadView("Prefab/MapElement/RTPVP_DOOR");
					UpdateGroup();
					return true;
				}
             // Transfer points have no preview, and this case always succeeds.
             case PointType.PT_RTPVPTransferPoint:
                 {
                     return true;
                 }
            case PointType.PT_AreaColider:
				{
                    m_name = "AreaColider" + m_id;
                    if (m_viewGB != null) DestroyImmediate(m_viewGB);
                    m_viewGB = LoadView("Prefab/MapElement/Area_Colider");
                    UpdateGroup();
                    return true;
				}
            case PointType.RT_PveTeamDoor:
                {
                    m_name = "PveTeamDoor_" + m_id + "_" + m_level;
                    // Needs a scene object named ResourceSys. The team-map row found by m_id gives
                    // a difficulty, which then keys the ResPve row whose doormodel names the
                    // prefab. If either lookup is missing, the method returns false before the old
                    // preview is destroyed.
                    ResPveTeamMap resPveTeamMap = GameObject.Find("ResourceSys").GetComponent<ResourceSys>().GetEntry<ResPveTeamMapList>(m_id) as ResPveTeamMap;
                    if (resPveTeamMap == null)
                    {
                        return false;
                    }
					// The base name is rebuilt with the table difficulty in place of m_level.
					m_name = "PveTeamDoor_" + m_id + "_" + resPveTeamMap.difficulty;
                    ResPve resPve = GameObject.Find("ResourceSys").GetComponent<ResourceSys>().GetEntry<ResPveList>(resPveTeamMap.difficulty) as ResPve;
					if (resPve == null)
					{
						return false;
					}
					if (m_viewGB != null) DestroyImmediate(m_viewGB);
					m_viewGB = LoadView("Prefab/MapElement/" + resPve.doormodel);
					UpdateGroup();
					return true;
                }
            case PointType.RT_PveTeamWaitDoor:
                {
					// Here m_id keys the ResPve row directly, and its waitDoor field names the
					// prefab.
					ResPve resPve = GameObject.Find("ResourceSys").GetComponent<ResourceSys>().GetEntry<ResPveList>(m_id) as ResPve;
					if (resPve == null)
					{
						return false;
					}
					if (m_viewGB != null) DestroyImmediate(m_viewGB);
					m_viewGB = LoadView("Prefab/MapElement/" + resPve.waitDoor);
					m_name = "PveTeamWaitDoor_" + m_id;
					UpdateGroup();
					return true;
                }
        }
		// Types without a case fall through to failure, so OnDrawGizmos reverts any edited value
		// on them.
		return false;

	}

	/// <summary>
	/// Instantiates a prefab from a Resources-folder path and attaches it to this point at the
	/// local origin with no rotation, scaled uniformly by m_scale. The caller stores the result in
	/// m_viewGB.
	/// </summary>
	public GameObject LoadView(string path)
	{
        GameObject retObj = GameObject.Instantiate(Resources.Load(path)) as GameObject;
		Transform t = retObj.transform;
		t.parent = transform;
		t.localPosition = Vector3.zero;
		t.localScale = m_scale*Vector3.one;
		t.localEulerAngles = Vector3.zero;
		return retObj;
	}

	/// <summary>
	/// Gives the point its final name, base_pass_batch_index, then moves it into the group
	/// hierarchy. It must run after m_name and m_index have been set for the current type.
	/// </summary>
	public void UpdateGroup()
	{
        transform.name = m_name + "_" + _m_pass + "_" + _m_batch + "_" + m_index;
		GetParent();
	}

	/// <summary>
	/// Finds or creates the chain AutoAdd/Pass&lt;pass&gt;/Batch&lt;batch&gt;/&lt;PointType&gt; and
	/// parents this point to the last node; for pass 2, batch 1 and PT_Trap the point ends up under
	/// Pass2/Batch1/PT_Trap. The Pass node is searched scene-wide with GameObject.Find, and a new
	/// one is placed under a scene object named AutoAdd, which has to exist.
	/// </summary>
	private void GetParent()
	{
		GameObject passObj = GameObject.Find("Pass"+_m_pass);
		if(passObj == null)
		{
			passObj = new GameObject();
			passObj.name = "Pass"+_m_pass;
			Transform t = passObj.transform;
			t.parent = GameObject.Find("AutoAdd").transform;
			t.localPosition = Vector3.zero;
			t.localScale = Vector3.one;
		}

		// Batch and type nodes are searched only beneath their parent node, through GetTrans.
		Transform bt = GetTrans(passObj.transform,"Batch"+_m_batch);
		if (bt == null)
		{
			GameObject batObj = new GameObject();
			batObj.name = "Batch" + _m_batch;
			bt = batObj.transform;
			bt.parent = passObj.transform;
			bt.localPosition = Vector3.zero;
			bt.localScale = Vector3.one;
		}
		Transform tt = GetTrans(bt, m_pointType.ToString());
		if (tt == null)
		{
			GameObject typeObj = new GameObject();
			typeObj.name = m_pointType.ToString();
			tt = typeObj.transform;
			tt.parent = bt;
			tt.localPosition = Vector3.zero;
			tt.localScale = Vector3.one;
		}

		
		// Assigning Transform.parent keeps the world position, so the point does not move in the
		// scene.
		transform.parent = tt;
	}

	/// <summary>
	/// Checks all direct children by exact name first, then searches each child's subtree
	/// depth-first, returning the first match or null. A direct child therefore wins over a deeper
	/// node with the same name.
	/// </summary>
	private Transform GetTrans(Transform parentTrans,string needTransName)
	{
		
		for(int i = 0;i<parentTrans.childCount;i++)
		{
			Transform curTrans = parentTrans.GetChild(i);
			if(curTrans.name.Equals(needTransName))
			{
				return curTrans;
			}
		}
		for(int j = 0;j<parentTrans.childCount;j++)
		{
			Transform t = parentTrans.GetChild(j);
			Transform r = GetTrans(t,needTransName);
			if(r!=null)
				return r;
		}
		return null;
	}
}
