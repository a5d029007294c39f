/*
 * Reads console lines until "quit" or end of input and runs each one as a single command: a click
 * position, a one-frame pause key, a toggle of the popup or help flag, or a new upsell window at a
 * given level. After each command the window runs Update and then OnGUI. The static constructor
 * registers Receive for element numbers 2 to 7, 9 and 11, so that events sent to those elements
 * are printed and answered here.
 */
using System;
using NetworkLib;
using UnityEngine;

// The game's part: it opens the upsell window, answers the events it sends and drives its frames from
// typed commands.
static class Program
{
	static public cnUpsell pUpsell;

	static Program()
	{
		GameFrame.bReadyForPlay = true;
		foreach (int iElement in new int[] { 2, 3, 4, 5, 6, 7, 9, 11 })
			cnEvent.pReceivers[iElement] = Receive;
	}

	static void Main()
	{
		string sLine;
		while ((sLine = Console.ReadLine()) != null && sLine != "quit")
			Command(sLine);
	}

	// Runs one command, then one frame while a window is open.
	static public void Command(string sLine)
	{
		string[] p = sLine.Split(' ');
		Input.bClick = p[0] == "click";
		// This is reset on every command, so a pause key is down for only one frame.
		Input.keyDown = p[0] == "pause" ? KeyCode.Pause : KeyCode.None;
		if (Input.bClick)
		{
			Input.iClickX = int.Parse(p[1]);
			Input.iClickY = int.Parse(p[2]);
		}
		if (p[0] == "popup")
			cnSystemMessageManager.bSysPopUp = !cnSystemMessageManager.bSysPopUp;
		if (p[0] == "help")
			GameFrame.bHelp = !GameFrame.bHelp;
		if (p[0] == "open")
		{
			pUpsell = new cnUpsell { gameObject = new GameObject { name = "Upsell" }, pSkin = new GUISkin(),
				backFillImage = new Texture(), backImage = new Texture() };
			// Awake runs before the Init event, and the level is taken from the second word, so
			// "open" needs a number.
			pUpsell.SendMessage("Awake");
			cnEvent pEvent = new cnEvent(0, (int)cnUpsell.FuncType.Init);
			pEvent[0] = int.Parse(p[1]);
			pUpsell.ReceiveEvent(pEvent);
		}
		if (pUpsell != null)
			pUpsell.SendMessage("Update");
		// This is checked again because Update can send event 2,1, which makes Receive clear
		// pUpsell; OnGUI is then skipped.
		if (pUpsell != null)
			pUpsell.SendMessage("OnGUI");
	}

	static void Receive(cnEvent myevent)
	{
		csSocketData pPacket = myevent[0] as csSocketData;
		Console.WriteLine("event " + myevent.ElementNumber + "," + myevent.ElementFuncNumber
			+ (pPacket == null ? "" : " packet type " + pPacket.GetPacketType() + " size " + pPacket.GetPacketSize()));
		// Element 2 function 24 is answered with 1 and element 11 function 13 with item 0 set to
		// 0; in the tests, a pause followed by these answers leads the window to close.
		if (myevent.ElementNumber == 2 && myevent.ElementFuncNumber == 24)
			myevent.iReturn = 1;
		if (myevent.ElementNumber == 11 && myevent.ElementFuncNumber == 13)
			myevent[0] = 0;
		if (myevent.ElementNumber == 2 && myevent.ElementFuncNumber == 1)
			pUpsell = null;
	}
}
