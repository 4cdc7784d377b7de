/*
 * Runs a state machine over a value type T, with transitions registered per source state or for
 * all states. Each transition is tied to an input and an optional guard callback. InputData tries
 * the current state's transitions in the order added, then the all-state ones, and the first that
 * succeeds moves m_curState and notifies m_transfer. The input classes define equality so a
 * registered input matches an incoming one: by event value, by command, or, for data and message
 * inputs, by class alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class TransferStateInput
{
}

class TransferStateEntry<T>
{
	public TransferStateInput input;
	public T dstState;
	public TransferStateBaseTransfer<T> transfer;
}

public class TransferState<T> where T : struct, IConvertible, IComparable
{
	/// <summary>
	/// Holds the transitions for each source state in registration order. m_allList holds
	/// transitions that apply from any state; they are tried only when no state-specific one
	/// succeeded.
	/// </summary>
	Dictionary<T, ArrayList> m_map;
	ArrayList m_allList;
	List<TransferStateInput> m_delayInputs = new List<TransferStateInput>();
	public T m_curState;

	/// <summary>
	/// Called with the old and new state after each successful transition.
	/// </summary>
	public StateTransfer<T> m_transfer;
	/// <summary>
	/// Set while InputData runs, so inputs arriving from callbacks are queued in m_delayInputs
	/// rather than handled mid-transition.
	/// </summary>
	bool m_inTransfer;

	public TransferState(T initState)
	{
		m_map = new Dictionary<T, ArrayList>();
		m_allList = new ArrayList();
		m_curState = initState;

	}

	public void addTransfer(T curState, TransferStateInput input, T dstState, TransferStateBaseTransfer<T> transfer)
	{
		TransferStateEntry<T> e = new TransferStateEntry<T>();
		e.dstState = dstState;
		e.input = input;
		e.transfer = transfer;

		ArrayList l;

		if (m_map.ContainsKey(curState))
		{
			l = m_map[curState];
		}
		else
		{
			l = new ArrayList();
			m_map[curState] = l;
		}
		l.Add(e);
	}

	public void addTransferAll(TransferStateInput input, T dstState, TransferStateBaseTransfer<T> transfer)
	{
		TransferStateEntry<T> e = new TransferStateEntry<T>();
		e.dstState = dstState;
		e.input = input;
		e.transfer = transfer;
		m_allList.Add(e);
	}

	bool transfer(object e, TransferStateInput input)
	{
		TransferStateEntry<T> info = e as TransferStateEntry<T>;
		bool ret = false;

		// A null entry input matches any input. A null guard means the transition always fires
		// once the input matches.
		if ((null == info.input) || info.input.Equals(input))
		{
			if (null != info.transfer)
				ret = info.transfer(m_curState, input, info.dstState);
			else
				ret = true;
			if (ret)
			{
				T t = m_curState;
				// The state changes before m_transfer runs, so the callback already sees the new
				// state.
				m_curState = info.dstState;

				if (null != m_transfer)
					m_transfer(t, info.dstState);
			}

		}
		return ret;
	}
	public void InputData(TransferStateInput input)
	{
		if (m_inTransfer)
		{
			m_delayInputs.Add(input);
			return;

		}
		m_inTransfer = true;
		try
		{
			bool ret = false;
			if (m_map.ContainsKey(m_curState))
			{
				ArrayList l = m_map[m_curState];

				for (int i = 0; i < l.Count; i++)
				{
					ret = transfer(l[i], input);
					if (ret)
						break;
				}
			}

			if (!ret)
			{
				for (int i = 0; i < m_allList.Count; i++)
				{
					ret = transfer(m_allList[i], input);

					if (ret)
						break;
				}
			}
		}
		finally
		{
			m_inTransfer = false;
			// Only the first queued input is taken here; the recursive InputData call drains the
			// rest one by one in arrival order.
			if (m_delayInputs.Count > 0)
			{
				TransferStateInput input2 = m_delayInputs[0];
				m_delayInputs.RemoveAt(0);
				InputData(input2);

			}
		}

	}
	public void clearDelayInput()
	{
		m_delayInputs.Clear();
	}

	/// <summary>
	/// Two machines are equal when their current states are equal. Two nulls are equal; one null
	/// and one non-null are not.
	/// </summary>
	public static bool operator ==(TransferState<T> r, TransferState<T> l)
	{
		if ((object)r == null || (object)l == null)
			return (object)r == (object)l;
		return r.m_curState.Equals(l.m_curState);
	}

	public static bool operator ==(TransferState<T> r, T l)
	{
		if ((object)r == null)
			return false;
		return r.m_curState.Equals(l);
	}

	public static bool operator !=(TransferState<T> r, TransferState<T> l)
	{
		if ((object)r == null || (object)l == null)
			return (object)r != (object)l;
		return !r.m_curState.Equals(l.m_curState);
	}
	public static bool operator !=(TransferState<T> r, T l)
	{
		return !r.m_curState.Equals(l);
	}
	public override bool Equals(object o)
	{
		if (!(o is TransferState<T>))
			return false;

		var ts = (TransferState<T>)o;
		return m_curState.Equals(ts.m_curState);
	}
	public override int GetHashCode()
	{
		return m_curState.GetHashCode();
	}
}


public class TransferStateInputEnum<T> : TransferStateInput where T : struct, IComparable
{
	T m_event;
	public TransferStateInputEnum(T eEvent)
	{
		this.m_event = eEvent;
	}
	public override bool Equals(object obj)
	{
		if (obj is TransferStateInputEnum<T>)
		{
			var lst = obj as TransferStateInputEnum<T>;
			return m_event.Equals(lst.m_event);
		}
		return false;
	}

	public override int GetHashCode()
	{
		return m_event.GetHashCode();
	}
}

public class TransferStateInputData : TransferStateInput
{
	public byte[] m_sData;
	public TransferStateInputData(byte[] data)
	{
		this.m_sData = data;
	}

	public override bool Equals(object obj)
	{
		// Every data input equals every other, whatever its bytes, so a registered data input
		// accepts any incoming payload.
		return obj is TransferStateInputData;
	}

	public override int GetHashCode()
	{
		return 0;
	}
}

public class TransferStateInputCmdMsg<CT, PT> : TransferStateInput where PT : ProtoBuf.IExtensible
{
	public PT m_sMsg;
	CT m_eCmd;
	public TransferStateInputCmdMsg(CT cmd, PT data)
	{
		m_eCmd = cmd;
		m_sMsg = data;
	}
	public TransferStateInputCmdMsg(CT cmd)
	{
		m_eCmd = cmd;
	}

	public override bool Equals(object obj)
	{
		TransferStateInputCmdMsg<CT, PT> o = obj as TransferStateInputCmdMsg<CT, PT>;

		// Only the command is compared; the message body is ignored.
		return (null != o) && m_eCmd.Equals(o.m_eCmd);
	}
	public override int GetHashCode()
	{
		return m_eCmd.GetHashCode();
	}
}

public class TransferStateInputMsg<PT> : TransferStateInput
{
	public PT m_sMsg;
	public TransferStateInputMsg(PT data)
	{
		this.m_sMsg = data;
	}

	public TransferStateInputMsg()
	{
	}

	public override bool Equals(object obj)
	{
		// Any non-null message input with the same PT matches.
		var lst = obj as TransferStateInputMsg<PT>;
		return !(lst == null);
	}

	public override int GetHashCode()
	{
		return 0;
	}
}
