/*
 * Holds a monster's display data for the editor, filled from the resource tables by its
 * constructors. Every constructor that takes an id runs InitData, which looks up the monster row
 * and a matching model row. Only when both exist are the fields copied and m_hasInit set, so
 * callers test m_hasInit before using anything else. The map-item overloads copy the attack radius
 * and chat flag first, and those stay set even if the lookup fails.
 */
using UnityEngine;
using zenrelin;
using tools;
using MapData = tools.MapData;

public class MapEditorMonsterData : MonoBehaviour
{
    
    public bool m_hasInit = false;
    public int m_ID;
    public string m_name;
    public string m_title = "";
    public int m_quality;

    public int m_mainlandDifficulty;

    public int m_type;
    public string m_modelPath = "";
    public float m_modelScale = 1;
    public int m_level;

	public float m_readyAttackRadius;

    public bool m_willChat = false;



    //从资源表中读取怪物的信息
    private void InitData(int ID, int level ,int fubenDiffcult = 1)
    {
		// Uses ResourceSys.Instance, or else a scene object named ResourceSys, and points the
		// static table path at TableData under StreamingAssets before reading.
		ResourceSys resSys = ResourceSys.Instance;
		if(resSys == null)
        {
            resSys = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
        }
		ResourceSys.m_basicPath = Application.streamingAssetsPath + @"/TableData/";

        ResMonster monsterData = resSys.GetEntry<ResMonsterList>(ID) as ResMonster;
        if (monsterData == null)
			return;	
        // The model row, keyed by level, the monster's quality and the difficulty, only has to
        // exist; none of its values are copied.
        ResMonsterModel model = resSys.GetEntry<ResMonsterModelList>(new ResMosterModelID(level, monsterData.quality, fubenDiffcult)) as ResMonsterModel;
        if (model == null)
            return;
        m_ID = ID;
        m_level = level;
        m_mainlandDifficulty = fubenDiffcult;
        m_quality = monsterData.quality;
        m_name = monsterData.name;
        m_title = monsterData.title;
        m_modelPath = monsterData.modelPath;
        m_type = monsterData.type;
        // A table scale of 0 means 1; any other value is stored in thousandths, so 1500 becomes
        // 1.5.
        m_modelScale = monsterData.modelScale == 0 ? 1 : monsterData.modelScale * 0.001f;
        m_hasInit = true;
    }
    

    public MapEditorMonsterData(int ID,int level)
    {
        InitData(ID, level);
    }
    //从地图资源表中读取数据
    public MapEditorMonsterData(int ID, int level , MapData.ReqMapItem mapItem )
    {
        m_readyAttackRadius = mapItem.m_areaRedius;
        // The map item stores the chat flag as an int, and only 1 counts as true.
        m_willChat = mapItem.m_willChat == 1;
        InitData(ID, level);
    }

    public MapEditorMonsterData(int ID, int level, MapData.ReqMapItem mapItem, int fubenDiffcult)
    {
        m_readyAttackRadius = mapItem.m_areaRedius;
        m_willChat = mapItem.m_willChat == 1;
        InitData(ID, level, fubenDiffcult);
    }

    public MapEditorMonsterData(int ID, int Level, int Diffcult)
    {
        InitData(ID, Level, Diffcult);
    }

    public MapEditorMonsterData()
    { 
    
    }

}
