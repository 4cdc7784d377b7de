/*
 * Builds a popup announcing an unlock, and the kind of unlock is picked by s_argc1: a skill, an
 * equipment item or an opened function. The state passed to InitWindow doubles as the content id.
 * Opening fills the popup through InitWindowDetail. Closing drops the frame panel's alpha to 0.01.
 * Clicking exit_cover or btn_ok posts an event and closes the window through the same InitWindow
 * path.
 */
using UnityEngine;
using zenrelin;


public class HandleUnlockTipWindow : WindowRoot {
    bool has_scale;

    public override void InitWindow( bool open = true, int state = 0 )
    {
        InitCamera( open, false, true, false, -1 );

        base.InitWindow( open, state );

        if ( open )
        {
            // Here state is a content id whose meaning depends on s_argc1, not a window state.
            InitWindowDetail( state );
        }
        else
        {
            // On close the frame is not deactivated; only its UIPanel alpha is lowered, and a
            // missing frame or panel is skipped quietly.
            Transform frame = GetTrans( "frame" );

            if ( frame != null )
            {
                UIPanel panel = frame.GetComponent<UIPanel>();
                if ( panel != null )
                {
                    panel.alpha = 0.01f;
                }
            }
        }
    }

    protected override void CreateWindow()
    {
        has_scale = false;

        base.CreateWindow();

        SetLabel( GetTrans( "btn_ok" ), TextData.GetText( EnumText.ET_S_IKNOW ) );
    }

    protected override void HandleWidgetClick( GameObject gb )
    {
        // Clicks rejected by CheckBtnCanClick never reach the base handler or the switch below.
        if ( !CheckBtnCanClick( gb ) )
            return;

        base.HandleWidgetClick( gb );

        string name = gb.name;

        switch ( name )
        {
            // Both the cover and the OK button post UI_Msg_AttackCombatValueChange before closing,
            // so dismissing the tip either way triggers the same event.
            case "exit_cover":
        	case "btn_ok":
                GameRoot.GetGameSystem<EventSys>().AddEvent( EEventType.UI_Msg_AttackCombatValueChange );
                InitWindow( false, 0 );
                break;
        }
    }

    void InitWindowDetail( int id )
    {

        // This delayed sound plays for every branch, even ones that return early; the equipment
        // branch adds a second sound.
        PlayerDelayUISound( EnumUISounds.UI_Equipment_Unlock_1 );

        if ( s_argc1 == 0 )
        {
            // An id of zero is logged and nothing is laid out, leaving the popup's previous
            // content in place.
            if (id == 0)
            {
                CDebug.LogError("[HandleUnlockTipWindow] skill id is wrong!!!");

               
                return;
            }
                // Stays -1 unless the weapon-skill branch finds a matching combo key.
                int skill_idx = -1;

            // <0 武器技能
            if (id > 0)
            {
                
                
                ResourceSys res_sys = GameRoot.GetGameSystem<ResourceSys>();

                // The id packs skill id and level in its last decimal digit, e.g. 123 gives skill
                // 12 at level 3; the level then indexes m_qualityFrame.
                int _skill_id = id / 10;
                int _skill_lv = id % 10;

                var hash = PSkillSys.Instance.GetSkillById(_skill_id);
                // The description key combines the current skill tree id with the skill's own
                // index and adv values.
                var desc_id = new NewPassiveSkillDescID(PSkillSys.Instance.m_currentTree.m_id, hash.m_index, hash.m_adv);

                var passive_describe = (NewPassiveSkillDesc)res_sys.GetEntry<NewResPassiveSkillDescList>(desc_id);

                Transform skill_trans = GetTrans("skill");
                SetActive(skill_trans, true);
                SetActive(GetTrans("other"), false);

                LangEnum lang = MultilingualSys.Instance.GetLang();
                // ZN and TH join the name parts with no space, and other languages get a space
                // before the second part.
                if (lang == LangEnum.ZN || lang == LangEnum.TH)
                    SetLabel(GetTrans("skill_name"), TortaDorTools.AssembleStr("[ffe1ad]" + hash.m_name, "[ffe1ad]" + passive_describe.Name, "[05d300]" + TextData.GetText(EnumText.ET_S_UNLOCKED)));
                else
                    SetLabel(GetTrans("skill_name"), TortaDorTools.AssembleStr("[ffe1ad]" + hash.m_name, " [ffe1ad]" + passive_describe.Name, "[05d300]" + TextData.GetText(EnumText.ET_S_UNLOCKED)));
                
                SetLabel(GetTrans("content"), passive_describe.Describes);
                SetSprite(GetTrans( skill_trans,"icon" ), hash.m_icon);
                LoadIcon( GetTrans( skill_trans, "quality" ), HandleSecondSkillWindow.m_qualityFrame[_skill_lv] );
            }
                else
                {
                    // A negative id marks a weapon skill, so -501 is looked up as 501.
                    id = -id;

                    ResourceSys res_sys = GameRoot.GetGameSystem<ResourceSys>();

                    ResCombo combo = (ResCombo)res_sys.GetEntryFromMap( "skill_weapon_map", id );
                    ResSkill skill = (ResSkill)res_sys.GetEntry<ResSkillList>( id );

		            // The combo check comes before the skill-index scan because that scan reads
		            // combo.Key.
		            if(combo == null)
		            {
			            CDebug.LogError(string.Format("[SKILL TIP] can't find skill with id {0} in combo.xls", id));
                        return;
		            }

                    // If several of the six slots match combo.Key, the last match wins.
                    for ( int i = 0; i < 6; ++i )
                    {
                        if ( PSkillSys.index_to_key[i] == combo.Key )
                        {
                            skill_idx = i;
                        }
                    }

                    if ( skill == null )
                    {
                        CDebug.LogError( string.Format( "[SKILL TIP] can't find skill with id {0} in skill.xls", id ) );
                        return;
                    }

                    // With no matching slot, none of the skill or other widgets are touched.
                    if ( skill_idx != -1 )
                    {
                        var passike_desc_id = new NewPassiveSkillDescID( EquipSys.Instance.GetMainWeaponSet(), skill_idx, 0 );
                        var passive_desc = (NewPassiveSkillDesc)res_sys.GetEntry<NewResPassiveSkillDescList>(passike_desc_id);

                        Transform skill_trans = GetTrans( "skill" );
                        SetActive( skill_trans, true );
                        SetActive( GetTrans( "other" ), false );

                        SetSprite( GetTrans( skill_trans, "icon" ), skill.SkillIcon );
                        // Weapon skills always use the first quality frame, whatever their level.
                        LoadIcon( GetTrans( skill_trans, "quality" ), HandleSecondSkillWindow.m_qualityFrame[0] );

                        // Icon and frame are already set when this check fails, so a missing
                        // description leaves the name and content labels unchanged.
                        if ( passive_desc == null )
                        {
                            CDebug.LogError( string.Format( "[SKILL TIP] can't find passive describe with id(weapon_id,skill_index)=({0},{1})", passike_desc_id.id, passike_desc_id.key ) );
                            return;
                        }

                        SetLabel( GetTrans( "skill_name" ), TortaDorTools.AssembleStr( "[05d300]" + TextData.GetText( 3238 ), "[ffe1ad]" + skill.Name ) );

                        SetLabel( GetTrans( "content" ), passive_desc.Describes );
                    }
                }

        }
        else if ( s_argc1 == 1 )
        {
            // An unknown equipment id returns silently without playing the weapon unlock sound.
            var res_equip = EquipSys.GetEquipConfig( id );

            if ( res_equip == null )
            {
                return;
            }

            PlayUISound( EnumUISounds.UI_Weapons_Unlock_1 );

            Transform trans = GetTrans("other");
            SetActive(trans, true);
            SetActive(GetTrans("skill"), false);

            SetSprite( GetTrans( trans, "icon" ), res_equip.icon );
            SetActive( GetTrans( trans, "quality" ), true );
            SetQulity( GetTrans( trans, "quality" ), res_equip.quality );

            SetLabel( GetTrans( "skill_name" ), TortaDorTools.AssembleStr( "[ffe1ad]" + res_equip.name, " [05d300]" + TextData.GetText( 3208 ) ) );

			// On the overseas EN platform the content label is not set and keeps whatever text it
			// had.
			if(!LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
			{
				SetLabel (GetTrans ("content"), res_equip.describe);
			}
        }
        else if ( s_argc1 == 2 )
        {
            // An unknown function id closes the popup at once instead of showing it empty.
            var openfunc = OpenFunctionAdvanceSys.Instance.GetFunctionByID( id );
            if ( openfunc == null )
            {
                InitWindow( false, 0 );
                return;
            }

            Transform tran = GetTrans( "other" );
            SetActive( tran, true );
            SetActive( GetTrans( "skill" ), false );
            // Functions carry no quality, so the frame is hidden, and the icon is loaded rather
            // than set as a sprite.
            SetActive( GetTrans( tran, "quality" ), false );
            LoadIcon( GetTrans( tran, "icon" ), openfunc.SmallIcon );

            SetLabel( GetTrans( "skill_name" ), "[ffe1ad]" + openfunc.Function );
            SetLabel( GetTrans( "content" ), openfunc.text );
        }
    }
}
