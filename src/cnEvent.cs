using System;
using System.Collections.Generic;

// An event between the game's elements: element and function numbers, items by index, and an answer.
public class cnEvent
{
	// The receiver the game registered for each element number.
	static public Dictionary<int, Action<cnEvent>> pReceivers = new Dictionary<int, Action<cnEvent>>();

	public int ElementNumber;
	public int ElementFuncNumber;
	public int iReturn;
	private Dictionary<int, object> pItems = new Dictionary<int, object>();

	public cnEvent(int iElement, int iFunction)
	{
		ElementNumber = iElement;
		ElementFuncNumber = iFunction;
	}

	public object this[int i]
	{
		get { object p; pItems.TryGetValue(i, out p); return p; }
		set { pItems[i] = value; }
	}

	public void Clear()
	{
		pItems.Clear();
		iReturn = 0;
	}

	static public void SendEvent(cnEvent myevent)
	{
		Action<cnEvent> pReceiver;
		if (pReceivers.TryGetValue(myevent.ElementNumber, out pReceiver))
			pReceiver(myevent);
	}
}
