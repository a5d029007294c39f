/*
 * Shows an upsell dialog and routes its button clicks to game events. Awake fills a handler table
 * indexed by FuncType, so ReceiveEvent sends each event to the handler chosen by its
 * ElementFuncNumber. Init is the only registered handler. ReceiveInit saves the cursor lock state,
 * then reads a level from the event to pick a window or exit at once. OnGUI draws the dialog each
 * frame. Its buttons lead to the pay page, to a time-machine warp request, or to Exit, which
 * restores the cursor, sends an event and releases the textures.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using NetworkLib;
using Server_Shared;

partial class cnUpsell : MonoBehaviour
{
	private const int   OFF_SCREEN = -1000;
    #region Declares
    public GUISkin pSkin;
    public Texture backFillImage;
    public Texture backImage;
    private Rect back;
    private Rect rectDlg;
    /// <summary>
    /// These button rectangles are drawn inside GUI.BeginGroup(rectDlg), so their coordinates are
    /// relative to the dialog's corner, not the screen.
    /// </summary>
    private Rect rectCloseButton;
    private Rect rectCancelButton;
    private Rect rectUpsellButton;
    private Rect rectContinueButton;
    private Rect rectadvertis;
    private Rect rectTimeMachine;
    private Rect rectShopNowButton;
    /// <summary>
    /// Holds the cursor lock state captured by ReceiveInit so that Exit can restore it; Update
    /// forces the lock off in the meantime.
    /// </summary>
    private bool bOldLockCursor;
    private bool bPlaySound;
    public Texture backText;
    /// <summary>
    /// Picks the layout: below 4 shows the upsell buttons, 4 shows the time-machine buttons, and
    /// anything above 4 exits during Init.
    /// </summary>
    private int iLevel;
    private int iOldLevel;
    private int iImageIndex;
    public int iNumUpsellScreens;
    #endregion

    #region DeclaresController
    static public bool bDisplayUpsell = true;
    public enum FuncType
    {
        Init = 0,
        /// <summary>
        /// Max is the handler count and sizes arrayCallFunc, so new FuncType entries must go before
        /// it.
        /// </summary>
        Max,
    }
    public delegate void ManagerFunc(cnEvent myevent);
    private ManagerFunc[] arrayCallFunc;
    #endregion

    #region Controls
    void Awake()
    {
        arrayCallFunc = new ManagerFunc[(int)FuncType.Max];
        arrayCallFunc[(int)FuncType.Init] = ReceiveInit;
    }

    void Start()
    {
    }

    public void ReceiveEvent(cnEvent myevent)
    {
        // ElementFuncNumber indexes the array directly, so any value outside 0 to Max-1 throws
        // IndexOutOfRangeException.
        arrayCallFunc[myevent.ElementFuncNumber](myevent);
    }

    public void ReceivePacket(cnEvent myEvent)
    {
        csSocketData pPacket = (csSocketData)myEvent[0];
        if (null != pPacket)
        {
            uint packetType = pPacket.GetPacketType();
        }
    }            
    #endregion

    #region cnEvents
    private void ReceiveInit(cnEvent myevent)
    {
        //store the current cursor and turn off
        bOldLockCursor = Screen.lockCursor;
        Screen.lockCursor = false;
        bPlaySound = false;
        bDisplayUpsell = false;

        // For example, level 2 calls ShowWindow, 4 calls ShowGoToTimeMachineWindow and 5 calls
        // Exit.
        iLevel = (int)myevent[0];
        if (iLevel < 4)
            ShowWindow();
        else if (iLevel == 4)
            ShowGoToTimeMachineWindow();
		else
            Exit();
    }

    #endregion

    #region Updates
    void Update()
    {
        if (GameFrame.IsReadyForPlay() && !bPlaySound)
        {
            bPlaySound = true;
        }

		Screen.lockCursor = false;

        // GUI.enabled set here carries into OnGUI, so every dialog button is inert while a system
        // pop-up or help is open.
        if (cnSystemMessageManager.IsSysPopUp() || GameFrame.bHelp)
            GUI.enabled = false;
        else
            GUI.enabled = true;


        if (ConfigurableInput.GetKeyDown(ConfigurableInput.Key.KP_PAUSE))
        {
            cnEvent pEventP = new cnEvent(2, 24);
            cnEvent.SendEvent(pEventP);

            // The second event is sent only when the first returns 1 and no system pop-up is open;
            // the dialog exits if the reply's slot 0 is 0.
            if (pEventP.iReturn == 1 && !cnSystemMessageManager.IsSysPopUp() )
            {
                pEventP.Clear();
                pEventP = new cnEvent(11, 13);
                cnEvent.SendEvent(pEventP);
                if ((int)pEventP[0] == 0)
                    Exit();
            }
        }
    }
    #endregion

	#region Event Functions
	private void OnGUI()
    {
        ScrollWindow();

		// store the old skin and assign the new skin
		GUISkin oldSkin = GUI.skin;
		GUI.skin = pSkin;
		GUI.depth = 9;

		// Centres a fixed 1920x1440 fill; on a 1280x720 screen x is -320 and y is -360, so it
		// overflows every edge.
		Rect rect_back = new Rect((Screen.width - 1920)/2, (Screen.height - 1440)/2, 1920, 1440 );
		GUI.DrawTexture(rect_back, backFillImage, ScaleMode.ScaleToFit);	// background fill
       
        GUI.DrawTexture(rectDlg, backImage, ScaleMode.ScaleToFit);

        GUI.BeginGroup(rectDlg);
		// A close click skips the other buttons, and any click that sets bClicked ends in Exit.
		bool bClicked = GUI.Button(rectCloseButton, "", pSkin.GetStyle("close"));
		if (!bClicked)
        {
            switch (iLevel)
            {
                case 4:
					bClicked = GUI.Button(rectCancelButton, TextManager.GetStr("CONTINUE"), pSkin.GetStyle("CancelButton"));
					if (!bClicked)
					{
						// A time-machine click sends the warp request, then closes the dialog
						// through bClicked.
						if (GUI.Button(rectTimeMachine,"",pSkin.GetStyle("timemachine")))
						{
							GoToTimeLab();
							bClicked = true;
                        }
                    }
                    break;
                default:
                    bClicked = GUI.Button(rectCancelButton, TextManager.GetStr("CONTINUE PLAYING"), pSkin.GetStyle("CancelButton"));
                    // The upsell button does not set bClicked, so the dialog stays open after the
                    // pay page is requested.
                    if (!bClicked && GUI.Button(rectUpsellButton, "", pSkin.GetStyle("upsell")))
                        OnPayPage();
                    break;
            }
        }

        if (bClicked)
        {
            Exit();
        }

        GUI.EndGroup();

        // restore the old skin
        GUI.skin = oldSkin;

    }

    private void OnPayPage()
    {
		cnEvent sendEvent = new cnEvent(3, 1);
		cnEvent.SendEvent(sendEvent);

		sendEvent = new cnEvent(5, 7);
		cnEvent.SendEvent(sendEvent);

		sendEvent = new cnEvent(4, 9);
		cnEvent.SendEvent(sendEvent);

		sendEvent = new cnEvent(7, 3);
		cnEvent.SendEvent(sendEvent);

		sendEvent = new cnEvent(6, 3);
		cnEvent.SendEvent(sendEvent);

		sendEvent = new cnEvent(5, 20);
		cnEvent.SendEvent(sendEvent);

		sendEvent = new cnEvent(9, 6);
		cnEvent.SendEvent(sendEvent);

		sendEvent = new cnEvent(2, 17);
		cnEvent.SendEvent(sendEvent);

		// Only outside the editor does it drop focus, pause world updates, skip the resolution
		// save and call the page.
		if (!Application.isEditor)
		{
			//send to CSystemMessageManager Focus Out
			cnSystemMessageManager.SetFocusOUt(true);

			sendEvent = new cnEvent(9, 6);
			cnEvent.SendEvent(sendEvent);

			//send to CSE SKIP UPDATE
			WorldDataContainer.SkipUpdate(true);

			// bypass Resolution save so it doesn't popup a message box
			GameFrame.bSaveResolution = false;

			// The GameObject's name is passed so the page can call back to this object.
			Application.ExternalCall("PayPage", gameObject.name);
		}

		Screen.lockCursor = false;
	}

	public void GoToTimeLab()
	{
		cnEvent pEvent = new cnEvent(3, 2);

        sP_CL2FE_REQ_PC_TIME_TO_GO_WARP p = new sP_CL2FE_REQ_PC_TIME_TO_GO_WARP();
        csSocketData pSocketData = new csSocketData();
        // The packet is sized from the struct's marshalled layout and tagged with the warp request
        // type.
        pSocketData.InitPacket(Marshal.SizeOf(typeof(sP_CL2FE_REQ_PC_TIME_TO_GO_WARP)), (int)CNetworkLib.EP_TYPE.EP_CL2FE_REQ_PC_TIME_TO_GO_WARP);
        pSocketData.SetStruct(p);

        pEvent[0] = pSocketData;
        cnEvent.SendEvent(pEvent);
	}
    #endregion

	#region Free
	public void FreeAssets()
    {
		// destroy textures
		if (backFillImage != null)
		{
			// Only the references are cleared, leaving the textures to the garbage collection call
			// below.
			backFillImage = null;
		}
		if (backImage != null)
        {
			backImage = null;
        }

        DongLoader.GabageCollect();
        Logger.Log("cnUpsell Gabage Collect");
    }
    #endregion

    #region Private Functions
	private void Exit()
	{
		// restore cursor
		Screen.lockCursor = bOldLockCursor;

		// Runs after the cursor is restored and before the assets are freed.
		cnEvent sendEvent = new cnEvent(2, 1);
		cnEvent.SendEvent(sendEvent);

		FreeAssets();
	}
	#endregion
}
