/*
 * Holds one real-time PVP participant's state, either the local player or an opponent, as the two
 * constructors set up. It stores server-synced position, stats and battle status values, and after
 * InitPlayer it also holds the spawned object. Safe-area, team and self flags decide the object's
 * physics layer through InitLayer, which runs again whenever the object or the safe flag changes.
 * Transfer and ResetToBornPos move the object, and UpdateData refreshes an opponent's data and
 * flags when its weapons need rebuilding.
 */
using UnityEngine;
using tortador;
using tools;
using MapData = tools.MapData;
using System.Collections.Generic;

public class CRTPVPPlayerData {
    /// <summary>
    /// The int team sent by the server is cast straight to this enum: 0 None, 1 Left, 2 Right.
    /// </summary>
    public enum EnumPvpGroup {
        EPG_None,
        EPG_Left,
        EGP_Right
    }

    public Opponent m_basicInfo { get; private set; }
    public DetailInfo m_detailInfo { get; private set; }
    public CRTPVPPlayer m_rtPlayer { get; private set; }
    public RTPVPPlayerController m_rtplayerController { get; private set; }
    public GameObject m_gb { get; private set; }
    public EnumPvpGroup m_group { get; private set; }
    public int m_index { get; private set; }
    public bool m_isSelf { get; private set; }
    public CPlayer m_player { get; private set; }
    public PlayerController m_playerController { get; private set; }
    public bool m_isInSafeArea { get; private set; }
    public Vector3 m_svrPos { get; private set; }
    public Vector3 m_svrEuler { get; private set; }
    public int m_direction { get; private set; }
    public MapData.ReqMapItem m_transferPoint { get; private set; }
    /// <summary>
    /// Set to 1 for a newly joined player; CheckNewIn reads and clears it once.
    /// </summary>
    public int m_newIn { get; private set; }
    public string m_zname = "";
    public int m_nCurrRage;
    public GameObject m_petGameObject;
    public GameObject m_fabaoGameObject;
    public bool m_needUpdateWeapon { get; private set; }
    public Dictionary<int, int> m_battleStatusDic { get; private set; }
    public bool m_isReady;

    /// <summary>
    /// Opponent constructor: keeps the server profile and starts outside the safe area.
    /// </summary>
    public CRTPVPPlayerData(Opponent bi, DetailInfo di, int team, int index, int newIn, List<BattleStatus> baLs, bool isReady, string zname = "",int nRage = 0) {
        m_basicInfo = bi;
        m_detailInfo = di;
        m_rtPlayer = null;
        m_rtplayerController = null;
        m_group = (EnumPvpGroup)team;
        m_index = index;
        m_isSelf = false;
        m_svrPos = Vector3.zero;
        m_newIn = newIn;

        m_zname = zname;
        m_nCurrRage = nRage;
        m_isReady = isReady;

        InitBattleStatus(baLs);
    }

    /// <summary>
    /// Local-player constructor: has no server profile and starts in the safe area when the map has
    /// one.
    /// </summary>
    public CRTPVPPlayerData(int team, int index, List<BattleStatus> baLs, bool isReady, string zname = "", int nRage = 0) {
        m_index = index;
        m_group = (EnumPvpGroup)team;
        m_isSelf = true;
        m_svrPos = Vector3.zero;
        m_zname = zname;
        m_isInSafeArea = RealTimePVPSys.Instance.m_data.m_hasSafeArea;

        m_nCurrRage = nRage;
        m_isReady = isReady;

        InitBattleStatus(baLs);
    }

    public void UpdateNewIn(int newIn) {
        m_newIn = newIn;
    }

    /// <summary>
    /// Stores the server position and direction only; the GameObject is not moved here.
    /// </summary>
    public void SyncSvrInfo(Possition pos) {
        m_svrPos = Vector3Util.Position(pos);
        m_direction = pos.dir;
    }

    /// <summary>
    /// Binds the spawned opponent, links controller and creature, enables the character controller
    /// and applies the layer.
    /// </summary>
    public void InitPlayer(CRTPVPPlayer rtplayer, RTPVPPlayerController rtctr, GameObject gb, MapData.ReqMapItem rmi) {
        m_rtPlayer = rtplayer;
        m_rtplayerController = rtctr;
        m_rtplayerController.m_creature = m_rtPlayer;
        m_gb = gb;
        m_transferPoint = rmi;
        if (null != m_rtPlayer.m_characterController) {
            m_rtPlayer.m_characterController.enabled = true;
        }
        
        InitLayer();
    }

    public void InitPlayer(CPlayer player, PlayerController ctr, GameObject gb, MapData.ReqMapItem rmi) {
        m_player = player;
        m_playerController = ctr;
        m_playerController.m_creature = player;
        m_gb = gb;
        m_transferPoint = rmi;
        if (null != m_player.m_characterController) {
            m_player.m_characterController.enabled = true;
        }

        InitLayer();
    }

    /// <summary>
    /// The flag changes only on maps with a safe area, but the layer is always reapplied.
    /// </summary>
    public void SetSafe(bool isInSafeArea) {
        if (RealTimePVPSys.Instance.m_data.m_hasSafeArea) {
            m_isInSafeArea = isInSafeArea;
        }
        InitLayer();
    }

    /// <summary>
    /// Safe-area players go on the Default layer. Otherwise the local player and allies go on
    /// Player and the other side on Enemy. Does nothing before a GameObject is bound.
    /// </summary>
    private void InitLayer() {
        if (null != m_gb) {
            if (m_isInSafeArea) {
                m_gb.layer = LayerMask.NameToLayer("Default");
            } else {
                if (m_isSelf) {
                    m_gb.layer = LayerMask.NameToLayer("Player");
                } else {
                    if (m_group == RealTimePVPSys.Instance.m_data.m_selfGroup) {
                        m_gb.layer = LayerMask.NameToLayer("Player");
                    } else {
                        m_gb.layer = LayerMask.NameToLayer("Enemy");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the status map from the server list; a repeated type keeps the last value, and a
    /// null list leaves it empty.
    /// </summary>
    public void InitBattleStatus(List<BattleStatus> baLs) {
        if (m_battleStatusDic == null) {
            m_battleStatusDic = new Dictionary<int, int>();
        } else {
            m_battleStatusDic.Clear();
        }

        for (int i = 0; baLs != null && i < baLs.Count; ++i) {
            if (m_battleStatusDic.ContainsKey(baLs[i].type)) {
                m_battleStatusDic[baLs[i].type] = baLs[i].value;
            } else {
                m_battleStatusDic.Add(baLs[i].type, baLs[i].value);
            }
        }
    }

    /// <summary>
    /// Moves to the stored transfer point and marks the player outside the safe area.
    /// </summary>
    public void Transfer() {
        if (m_transferPoint != null) {
            m_gb.transform.position = Vector3Util.Vector3(m_transferPoint.m_position);
            SetSafe(false);
        }
    }

    /// <summary>
    /// Prefixes the name with a colour tag that depends on whether the player is on the local
    /// player's side; the local player uses the account name.
    /// </summary>
    public string GetColorName() {
        string color;
        if (m_group == RealTimePVPSys.Instance.m_data.m_selfGroup) {
            color = "[05d300]";
        } else {
            color = "[f63920]";
        }

        if (m_isSelf) {
            return color + CAccMgr.Instance.Name;
        } else {
            return color + m_basicInfo.name;
        }
    }

    public string GetColorNameByTeam() {
        string color;
        if (m_group == RealTimePVPSys.Instance.m_data.m_selfGroup) {
            color = "[20d81c]";
        } else {
            color = "[ff0e0e]";
        }

        if (m_isSelf) {
            return color + TextData.GetText(182140);
        } else {
            return color + m_basicInfo.name;
        }
    }

    /// <summary>
    /// Returns true once for a new player and clears the flag, so later calls return false.
    /// </summary>
    public bool CheckNewIn() {
        if (m_newIn == 1) {
            m_newIn = 0;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Requires a born point for this index. The object is hidden, moved and rotated there, then
    /// shown again 10 frames later and set safe.
    /// </summary>
    public void ResetToBornPos(bool needDisable = true) {
        if (m_gb != null) {
            if (RealTimePVPSys.Instance.m_data.m_mapPosition.ContainsKey(m_index)) {
                if (needDisable) {
                    NGUITools.SetActive(m_gb, false);
                }
                m_gb.transform.position = Vector3Util.Vector3(RealTimePVPSys.Instance.m_data.m_mapPosition[m_index].m_position);
                m_gb.transform.eulerAngles = Vector3Util.Vector3(RealTimePVPSys.Instance.m_data.m_mapPosition[m_index].m_rotation);
                TimerSys.Instance.AddFrameEvtByLeftFrame(() => {
                    NGUITools.SetActive(m_gb, true);
                    SetSafe(true);
                }, 10);
            }
        }
    }

    /// <summary>
    /// Equal only when both pieces exist and share an equip id; two missing pieces count as
    /// different.
    /// </summary>
    private bool CheckWeanPonSame(EquipData e1, EquipData e2) {
        if (e1 != null && e2 == null) {
            return false;
        }
        if (e1 == null && e2 != null) {
            return false;
        }
        if (e1 == null && e2 == null) {
            return false;
        }
        return e1.m_equipID.equip_id == e2.m_equipID.equip_id;
    }

    /// <summary>
    /// For the local player's own id only the rage value is updated. For others, the weapon flag is
    /// set when either the main or secondary weapon differs from the stored details, before the new
    /// data replaces them.
    /// </summary>
    public void UpdateData(Opponent bi, DetailInfo di, List<BattleStatus> baLs, int nRage = 0) {
        if (bi.rid == CAccMgr.Instance.RID) {
			m_nCurrRage = nRage;
            return;
        }

        if (CheckWeanPonSame(EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, di), EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, m_detailInfo))
            && CheckWeanPonSame(EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, di), EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, m_detailInfo))) {
            m_needUpdateWeapon = false;
        } else {
            m_needUpdateWeapon = true;
        }



        m_basicInfo = bi;
        m_detailInfo = di;
        InitBattleStatus(baLs);
    }

    /// <summary>
    /// Returns 0 for any status the server did not send.
    /// </summary>
    public int GetPlayerStatus(RealTimePVPSys.EnumPlayerStatus status) {
        if (m_battleStatusDic != null && m_battleStatusDic.ContainsKey((int)status)) {
            return m_battleStatusDic[(int)status];
        }
        return 0;
    }

    /// <summary>
    /// Reports alive until a creature is bound, then checks the death state of the creature that
    /// fits the self flag.
    /// </summary>
    public bool CheckAlive() {
        if (m_isSelf) {
            if (m_player != null) {
                return m_player.CreatureState != Creature.CreatureGameState.CGS_Death;
            }
        } else {
            if (m_rtPlayer != null) {
                return m_rtPlayer.CreatureState != Creature.CreatureGameState.CGS_Death;
            }
        }
        return true;
    }
}
