/*
 * Each test drives Program.Command through Run, captures the console output in a StringWriter, and
 * checks the printed buttons and events.
 */
using System;
using System.IO;
using NetworkLib;
using UnityEngine;
using Xunit;

// The upsell window as the start joins it: typed commands, the game's receivers, the printed frames.
public class UpsellTests
{
	private StringWriter pOut = new StringWriter();

	public UpsellTests()
	{
		// Every test builds a new instance, but the static flags and pUpsell carry over between
		// tests, so the cursor, popup and help flags are reset here.
		Console.SetOut(pOut);
		Screen.lockCursor = true;
		cnSystemMessageManager.bSysPopUp = GameFrame.bHelp = false;
	}

	private string Run(params string[] commands)
	{
		pOut.GetStringBuilder().Clear();
		foreach (string sCommand in commands)
			Program.Command(sCommand);
		return pOut.ToString();
	}

	[Fact]
	public void OfferSlidesInThenClosesOnContinuePlaying()
	{
		cnUpsell.bDisplayUpsell = true;
		// 390 is the dialog's x of (1280-600)/2 = 340 plus the button offset of 50; a y of -370
		// means the dialog top is still at -700.
		Assert.Contains("CONTINUE PLAYING\" at 390,-370 200x50", Run("open 2"));
		cnUpsell pUpsell = Program.pUpsell;
		Assert.False(Screen.lockCursor);
		Assert.False(cnUpsell.bDisplayUpsell);
		Run("frame", "frame");
		// A y of 490 means the dialog top is at 160 = (720-400)/2, the bound at which ScrollWindow
		// stops. The close button's x is 340+550 = 890.
		Assert.Equal("button close \"\" at 890,170 40x40\nbutton CancelButton \"CONTINUE PLAYING\" at 390,490 200x50\n"
			+ "button upsell \"\" at 690,490 200x50\n", Run("frame"));
		// The point 400,500 lies within the cancel button, which spans 390 to 590 by 490 to 540.
		Assert.EndsWith("event 2,1\ncnUpsell Gabage Collect\n", Run("click 400 500"));
		Assert.Null(Program.pUpsell);
		Assert.Null(pUpsell.backImage);
		Assert.Null(pUpsell.backFillImage);
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void TimeMachineAsksForTheWarpThenCloses()
	{
		Run("open 4", "frame", "frame");
		csSocketData pPacket = null;
		Action<cnEvent> pGame = cnEvent.pReceivers[3];
		// Wraps the game's receiver so the test can capture the warp packet and still print the
		// event.
		cnEvent.pReceivers[3] = myevent => { pPacket = (csSocketData)myevent[0]; pGame(myevent); };
		Assert.Equal("button close \"\" at 890,170 40x40\nbutton CancelButton \"CONTINUE\" at 390,490 200x50\n"
			+ "button timemachine \"\" at 690,490 200x50\nevent 3,2 packet type 33 size 1\nevent 2,1\ncnUpsell Gabage Collect\n",
			Run("click 700 500"));
		// Restored here, because the receivers are static and are shared by the other tests.
		cnEvent.pReceivers[3] = pGame;
		// size 1 (an empty struct marshals to one byte), type 33, then the body
		Assert.Equal(new byte[] { 1, 0, 0, 0, 33, 0, 0, 0, 0 }, pPacket.pBuffer);
	}

	[Fact]
	public void AboveTimeMachineLevelClosesAtOnce()
	{
		Assert.Equal("event 2,1\ncnUpsell Gabage Collect\n", Run("open 5"));
		Assert.Null(Program.pUpsell);
	}

	[Fact]
	public void PauseQueriesCloseItButNotUnderPopupOrHelp()
	{
		Run("open 2");
		Assert.Equal("event 2,24\nevent 11,13\nevent 2,1\ncnUpsell Gabage Collect\n", Run("pause"));
		Run("open 2", "frame", "frame");
		// The point 895,175 hits the close button at 890,170. With the popup on, a pause still
		// sends the 2,24 query but does not close the window.
		string sOut = Run("popup", "pause", "click 895 175");
		Assert.Contains("event 2,24\n", sOut);
		Assert.DoesNotContain("event 11,13", sOut);
		Assert.DoesNotContain("event 2,1\n", sOut);
		// The popup is toggled back off and help is turned on, so the click on the close button
		// sends no event.
		Assert.DoesNotContain("event", Run("popup", "help", "click 895 175"));
		Assert.NotNull(Program.pUpsell);
	}

	[Fact]
	public void UpsellButtonOpensThePayPageOutsideTheEditor()
	{
		Run("open 2", "frame", "frame");
		string sEvents = "event 3,1\nevent 5,7\nevent 4,9\nevent 7,3\nevent 6,3\nevent 5,20\nevent 9,6\nevent 2,17\n";
		Assert.EndsWith(sEvents + "event 9,6\npage: PayPage(Upsell)\n", Run("click 700 500"));
		Assert.True(cnSystemMessageManager.bFocusOut);
		Assert.True(WorldDataContainer.bSkipUpdate);
		Assert.False(GameFrame.bSaveResolution);
		Assert.NotNull(Program.pUpsell);
		// In the editor the click sends the same events, but the pay page is not called.
		Application.isEditor = true;
		Assert.EndsWith("button upsell \"\" at 690,490 200x50\n" + sEvents, Run("click 700 500"));
		Application.isEditor = false;
	}
}
