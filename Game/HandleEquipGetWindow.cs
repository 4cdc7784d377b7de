/*
 * Shows a popup for a newly obtained equipment or item whose ID is read from UITempDataPool under
 * ETD_GetCardID. CreateWindow caches the child transforms once and tints the first particle system
 * under the equipment item. Each opening then plays a sound and fills icon, name, score and star
 * label from the config. Two specific IDs are looked up in the general item list and hide the
 * score and star widgets, while any other ID is treated as equipment. The confirm button closes
 * this window and opens the lottery result window with state 1.
 */
using UnityEngine;

using zenrelin;
using tortador;

public class HandleEquipGetWindow : WindowRoot
{
    Transform equipIcon;
    Transform equipname;
    Transform equipFight; //战力
    Transform equipFight_num; //战力分数

    Transform equipItem;
	Transform equipStart;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetial();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        InitTransform();
        SetEquipItemFxColor(equipItem);
    }

    void InitWindowDetial()
    {
        PlayFxSound();
        // The ID must be stored in the temp data pool before the window opens, and the cast
        // requires it to be a boxed int.
        int nEquipID = (int)UITempDataPool.GetData(EnumUITempData.ETD_GetCardID);

        ResItem resItem = null;

        // These two IDs are read from the general item table instead of the equipment config, so
        // no score or star is shown for them.
        if (nEquipID == 850400 || nEquipID == 850410)
        {
            resItem = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(nEquipID);
            SetActive(equipFight, false);
            SetActive(equipFight_num, false);
			SetActive(equipStart, false);
        }
        else
        {
            resItem = EquipSys.GetEquipConfig(nEquipID);
            SetActive(equipFight, true);
            SetActive(equipFight_num, true);

            // The score comes from a fresh EquipData built from the config ID, not from any copy
            // the player owns.
            EquipData ed = new EquipData(resItem.ID);
            SetLabel(equipFight_num, ed.m_score);
		
			// The star label is visible only when the config has at least one star, but its text
			// is set either way.
			SetActive(equipStart, resItem.star > 0);
			SetLabel(equipStart, GetEquipStarText(resItem.star));
        }

        SetSprite(equipIcon, resItem.icon);
        SetLabel(equipname, resItem.name);

        InitToolShowItem(equipItem, resItem);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        string name = gb.name;
        switch (name)
        {
            // Background clicks do nothing and leave the window open.
            case "bg":
                break;
            case "btn_certain":
                InitWindow(false, 0);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true, 1, "");
                break;
        }
    }

    void SetEquipItemFxColor(Transform trans)
    {
        ParticleSystem[] particleSystems = trans.GetComponentsInChildren<ParticleSystem>(true);
        if(particleSystems == null || particleSystems.Length < 1)
        return;
        // Only the first particle system found is tinted, inactive children included. Its
        // material's _TintColor gets RGB 255, 183, 43 out of 255.
        ParticleSystem psb = trans.GetComponentsInChildren<ParticleSystem>(true)[0];
        Color itemColor = new Color(1.0f, 183f/255.0f, 43f/255.0f);
        psb.renderer.material.SetColor("_TintColor", itemColor);
    }

    void  PlayFxSound()
    {
        PlayUISound(EnumUISounds.ES_SkillUp);
    }

    void InitTransform()
    {
        equipIcon = GetTrans(GetTrans("equipItem"), "icon");
        equipname = GetTrans(GetTrans("name"), "label");
        equipFight = GetTrans("fight_power");
        equipItem = GetTrans("equipItem");
        equipFight_num = GetTrans("fight_num");
		equipStart = GetTrans("label_star");
    }
}
