/*
 * Holds an NPC's display data for the scene and reports it through the SceneObject getters; Init
 * must run before any getter, since each reads m_data.
 */
using zenrelin;
using UnityEngine;



public class SceneNPC : SceneObject
{
    protected SceneNPCData m_data;

    public void Init(SceneNPCData data, SceneObjectID objId)
    {
        base.Init(objId);
        m_type = SceneObjectType.NPC;
        m_data = data;
    }

    public override SceneObjectID GetID()
    {
        return base.GetID();
    }

    public override string GetName()
    {
        return m_data.m_name;
    }

    public override string GetGuildName()
    {
        return m_data.m_guildName;
    }

    public override int GetVipLevel()
    {
        return m_data.m_VIP;
    }

    public override zenrelin.ResChengHao GetTitleData()
    {
        zenrelin.ResChengHao res = CPlayerTitleSys.GetResChengHaoByID(m_data.m_titleID);
        return res;
    }

    public override bool GetHideTitleFlag()
    {
        return m_data.m_isHideTitle;
    }

    public int GetSys()
    {
        return m_data.m_openSys;
    }

    public override void OnClicked()
    {
        // Highlighting in base.OnClicked depends on SetCanBeClicked, but the click event is posted
        // either way, carrying the object type and m_data.m_ID.
        base.OnClicked();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SceneObjectClicked, this.m_type, m_data.m_ID);
    }
}
