/*
 * Holds the game's static flags together with one-line calls that read or set them. The queries
 * return fields that Program and the tests toggle. The setters store their argument in a public
 * field, so a test can check afterwards what the window asked for.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The game's classes that the upsell window calls.
static public class GameFrame
{
	static public bool bReadyForPlay;
	static public bool bHelp;
	/// <summary>
	/// This starts true; a test expects it to be false after the upsell button is clicked.
	/// </summary>
	static public bool bSaveResolution = true;

	static public bool IsReadyForPlay() { return bReadyForPlay; }
}

static public class cnSystemMessageManager
{
	static public bool bSysPopUp;
	static public bool bFocusOut;

	static public bool IsSysPopUp() { return bSysPopUp; }

	static public void SetFocusOUt(bool bFocus) { bFocusOut = bFocus; }
}

static public class WorldDataContainer
{
	static public bool bSkipUpdate;

	static public void SkipUpdate(bool bSkip) { bSkipUpdate = bSkip; }
}

static public class ConfigurableInput
{
	public enum Key { KP_PAUSE }

	/// <summary>
	/// Only KP_PAUSE has a binding, and GetKeyDown asks Input whether that key is down in this
	/// frame.
	/// </summary>
	static private Dictionary<Key, KeyCode> pBindings = new Dictionary<Key, KeyCode> { { Key.KP_PAUSE, KeyCode.Pause } };

	static public bool GetKeyDown(Key key) { return Input.GetKeyDown(pBindings[key]); }
}

static public class TextManager
{
	// No string table: the key is the English text.
	static public string GetStr(string key) { return key; }
}

static public class DongLoader
{
	static public void GabageCollect() { GC.Collect(); }
}

static public class Logger
{
	static public void Log(string text) { Console.WriteLine(text); }
}
