using System;
using UnityEngine;

// Layout of the upsell window: the dialog starts above the screen and ScrollWindow brings it down.
partial class cnUpsell
{
	private const int DLG_WIDTH = 600;
	private const int DLG_HEIGHT = 400;
	private const int SCROLL_STEP = 300;

	private void ShowWindow()
	{
		rectUpsellButton = LayoutDialog();
	}

	private void ShowGoToTimeMachineWindow()
	{
		rectTimeMachine = LayoutDialog();
	}

	// Returns the place of the window's own button, beside the cancel button.
	private Rect LayoutDialog()
	{
		rectDlg = new Rect((Screen.width - DLG_WIDTH) / 2, OFF_SCREEN, DLG_WIDTH, DLG_HEIGHT);
		rectCloseButton = new Rect(DLG_WIDTH - 50, 10, 40, 40);
		rectCancelButton = new Rect(50, DLG_HEIGHT - 70, 200, 50);
		return new Rect(350, DLG_HEIGHT - 70, 200, 50);
	}

	private void ScrollWindow()
	{
		rectDlg.y = Math.Min(rectDlg.y + SCROLL_STEP, (Screen.height - DLG_HEIGHT) / 2);
	}
}
