/*
 * Sends small typed notices to other players' clients through the server and reacts to the ones
 * that arrive. One lazily created instance registers ReciveElseClientMsg for the notice command
 * the first time Instance or InitNotice runs, so incoming notices are handled only after one of
 * them has been called. Callers build a list of target role ids plus integer or string payloads,
 * and SendMsgToElseClient drops the local player's id and packs the rest into one request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;

class ClientNotice
{
	/// <summary>
	/// These numeric values travel as the notice type on the wire, so the sender and each receiving
	/// client must agree on them.
	/// </summary>
	public enum CLIENTNOTICE_TYPE
	{
		RTPVP3v3IVReply = 1,			//[邀请答复] ints[0] : 0.拒绝;1.同意;<自己的rid>	 strs[]:null
		RTPVP1v1IVReply = 2,			//[邀请答复]
		TeamFubenIVReply = 3,			//[邀请答复]
	};

	private int m_seq;
	private static ClientNotice _instance = null;

	private void SelfInit()
	{
		CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_NOTICE_CLIENT,ReciveElseClientMsg);
		m_seq = 0;
	}

	public static void InitNotice()
	{
		// This is the same lazy creation as Instance, so calling both, in either order, registers
		// the handler only once.
		if (_instance == null)
		{
			_instance = new ClientNotice();
			_instance.SelfInit();
		}
	}

	public static ClientNotice Instance
	{
		get{ 
			if(_instance == null)
			{
				_instance = new ClientNotice();
				_instance.SelfInit();
			}
			return _instance;
		}
	}

	void ReciveElseClientMsg(SCPackage pack)
	{
		// Failed packets are dropped without a message. Only the notice type picks the tip: the
		// ints and strs payload is not read here, and type 2 reaches only the log line.
		if(pack.head.errno == tortador.ERROR.SUCCESS)
		{
			tortador.SCNoticeClient scnotice = pack.body.noticeClient;
			switch((ClientNotice.CLIENTNOTICE_TYPE)scnotice.info.type)
			{
			case CLIENTNOTICE_TYPE.RTPVP3v3IVReply:
				// The tip is shown through a one-second timer rather than at once.
				TimerSys.Instance.AddTimerEventByLeftTime(delegate() {
					WindowRoot.ShowTips(TextData.GetText(182156));
				}, 1.0f);
				break;
			case CLIENTNOTICE_TYPE.TeamFubenIVReply:
				TimerSys.Instance.AddTimerEventByLeftTime(delegate() {
					WindowRoot.ShowTips(TextData.GetText(5175));
				}, 1.0f);
				break;
			}
			UnityEngine.Debug.Log("recive ElseClient notice msg!!!");
		}
	}

	public void SendMsgToElseClient(CLIENTNOTICE_TYPE ty,List<long> tRids,List<long> ints,List<string> strings)
	{
		// Null payload lists become empty lists so the AddRange calls below always get a list.
		if(NullUtil.IsNull(ints))
		{
			ints = new List<long >();
		}
		if(NullUtil.IsNull(strings))
		{
			strings = new List <string >();
		}
		//删除掉自己
		int myid = -1;
		// This scan works on the caller's own tRids list. If the local role id appears more than
		// once, only its last index is removed.
		for(int i = 0;i < tRids.Count ; ++ i)
		{
			if( tRids[i] == CAccMgr.Instance.RID)
			{
				myid = i;
			}
			else
			{
				Debug.Log(" rid  ------" + tRids[i].ToString());
			}
		}
		if (myid >= 0 && myid < tRids.Count)
		{
			tRids.RemoveAt(myid);
		}
		// For example, PVP3v3InviteReply given the player's own rid ends here with an error log
		// and sends nothing.
		if(tRids.Count == 0)
		{
			Debug.LogError("no target to notice --- ClientNotice");
			return;
		}
		tortador.CSPackageBody csBody = new tortador.CSPackageBody();
		csBody.noticeClient = new tortador.CSNoticeClient();
		csBody.noticeClient.dst_rid.AddRange(tRids);
		csBody.noticeClient.info = new tortador.NoticeClient();
		csBody.noticeClient.info.type = (int)ty;
		csBody.noticeClient.info.seq = m_seq;
		csBody.noticeClient.info.ints.AddRange(ints);
		csBody.noticeClient.info.strs.AddRange(strings);
		Debug.Log("send noticeClient msg!!");
		WindowRoot.SendNetRequest_op(tortador.CS_CMD.CS_LOGIC_CMD_NOTICE_CLIENT,csBody,null,null,true,false,true,new CNetSendOption(-1, false, 8000));
	}

	//test
	public void testSend()
	{
		List<long> tInts = new List <long>();
		tInts.Add((long)1);
		List <long > tRids = new List <long>();
		tRids.Add(220090013);
		SendMsgToElseClient(CLIENTNOTICE_TYPE.RTPVP3v3IVReply, tRids, tInts, null);
	}

	/// <summary>
	/// Sends the local player's reply, as ints[0], to the single inviter rid as a 3v3 invite reply
	/// notice.
	/// </summary>
	public void PVP3v3InviteReply(long rid,int reply)
	{
		List<long> tRids = new List<long>();
		tRids.Add((long)rid);
		List <long > tInts = new List <long>();
		tInts.Add((long)reply);
		ClientNotice.Instance.SendMsgToElseClient(
			CLIENTNOTICE_TYPE.RTPVP3v3IVReply,
			tRids,
			tInts,
			null);
	} 

	public void TeamFubenInviteReply(long rid , int reply)
	{
		List<long> tRids = new List<long>();
		tRids.Add((long)rid);
		List <long > tInts = new List <long>();
		tInts.Add((long)reply);
		ClientNotice.Instance.SendMsgToElseClient(
			CLIENTNOTICE_TYPE.TeamFubenIVReply,
			tRids,
			tInts,
			null);
	}
}
