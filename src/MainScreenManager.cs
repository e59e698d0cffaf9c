/*
 * Drives the main menu after the intro. Mouse clicks raycast onto ButtonsSelection colliders,
 * while pad, keyboard and Tab move a highlight index, and Submit runs the highlighted entry. It
 * toggles a credits view and an achievements panel, and it allows Quit after one second. On
 * Android it polls Google Play Games login or Amazon GameCircle readiness to show the sign-in and
 * achievements buttons. Pad input starts only after the GUI buttons animation has been seen
 * playing. resetValues restores the static intro flags that LogoAnimation and enemyCrushed read.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;



public class MainScreenManager : MonoBehaviour
{
    private Camera mainCamera;
	
    private RaycastHit hit;
	
    private ButtonsSelection buttonSelected;

    private Transform bgCredits;
	
    private bool showingCredits;

    private Transform arrowCredits;
	
    private SpriteRenderer spCredits;
	
    public Sprite[] spButtonsCredits;

    public GameObject play;
    public GameObject credits;

    private bool isMovingPad;

    private bool bLeftOn;

    private bool bRightOn;

    private bool bUpOn;

    private bool bDownOn;

    private bool bSelectOn;
    
    /// <summary>
    /// On the first Tab press the highlight is reset to 0 before it moves.
    /// </summary>
    bool firstTime = true;

    private bool bAnimBtnsEnd;
	
    /// <summary>
    /// Highlight index: 0 is play, 1 is credits, 2 is achievements. ChangeButtonSelected resets any
    /// value outside 0..2 to 0.
    /// </summary>
    private int lastButtonSelected;
	
    private bool exitGame;
	
    private bool goMissionsMenu;

	public GameObject achievementsButton;
	public GameObject achievementsAndroidBtn;
	public GameObject GoogleSignInOutBtn;
	public GameObject GoogleAchievements;

    private GameObject achievementsPanel;

    private bool showingAchievements;

    private bool showAchievementsButton = true;



	// Use this for initialization
	void Start ()
	{
		mainCamera = GameObject.Find("Cameras").GetComponent<Camera>();
		
	    bgCredits = GameObject.Find("Cameras").transform.Find("Anchor (LowerRight)").transform.Find("Credits");
	    bgCredits.gameObject.SetActive(false);
		
	    arrowCredits = GameObject.Find("Cameras").transform.Find("Anchor (LowerRight)").transform.Find("MainScreen_GUI_Buttons").transform.Find("arrow"); 	
	    arrowCredits.gameObject.SetActive(false);
		
	    spCredits = GameObject.Find("Cameras").transform.Find("Anchor (LowerRight)").transform.Find("MainScreen_GUI_Buttons").transform.Find("creditsBtn").GetComponent<SpriteRenderer>();
		
        // The panel is found through Transform rather than GameObject.Find, which returns only
        // active objects.
        achievementsPanel = GameObject.Find("Cameras").transform.FindChild("AchievementsPanel").gameObject;

		// The platform buttons start hidden; the polling set up below reveals them.
		GoogleSignInOutBtn.SetActive(false);
		GoogleAchievements.SetActive(false);
		achievementsAndroidBtn.SetActive(false);
		
		if(GamePlay.androidversion == AndroidVersion.androidGoogle)
		{
			// Google checks login every second. Amazon initialises GameCircle once, then checks
			// readiness every 3 seconds.
			InvokeRepeating("CheckLogin", 0.05f, 1f);
		}
		else if(GamePlay.androidversion == AndroidVersion.androidAmazon)
		{
			getVisibilityButton();
			InvokeRepeating("SetVisibilityGCButton", 0.05f, 3f);
		}
	
        // Paints the initial highlight: index 0 makes play cyan.
        ChangeButtonMaterials();

		defineSocialButtons();

		resetValues();

        // Quit is ignored for the first second.
        Invoke("enableExitGame", 1f);
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		
		/// LOG AND GAMECENTER
        if (Social.Active.localUser.authenticated && GameCenter.achievementDescriptions != null && GameCenter.achievementDescriptions.Length > 0 && showAchievementsButton == true && !achievementsButton.activeSelf)
        {
            // Shown only when the user is authenticated, achievement descriptions are loaded and
            // showAchievementsButton is true; otherwise the else branch hides it.
            achievementsButton.SetActive(true);                   
        }
        else if ((!Social.Active.localUser.authenticated || GameCenter.achievementDescriptions == null || GameCenter.achievementDescriptions.Length == 0 || showAchievementsButton == false))
        {
            if (achievementsButton.activeSelf == true)
                achievementsButton.SetActive(false);
        }
		
		
		// Cancel closes the achievements panel first and credits second. Quit works only when
		// Cancel was not handled this frame.
		if (GameControl.isButtonDown("Cancel") && showingAchievements == true)
        {
            buttonGameCenter();
        }
        else if (GameControl.isButtonDown("Cancel") && showingCredits == true)
        {
            buttonCredits(0, false);
            lastButtonSelected = 0;
            // After closing credits the index is 0, and moving right makes it 1, so credits stays
            // highlighted.
            ChangeButtonSelected(true);
        }
        else if (GameControl.isButtonDown("Quit") && exitGame == true)
        {
            Application.Quit();
        }
		
        // bAnimBtnsEnd is set at the bottom of Update and never cleared, so pad input starts one
        // frame after the buttons animation is first seen playing.
        if (bAnimBtnsEnd == true)
        {
            float horizontal = GameControl.GetAxisRaw("Horizontal");
            float vertical = GameControl.GetAxisRaw("Vertical");

            // The dominant axis wins and the other is zeroed. On an exact tie, such as both axes
            // at 0, neither is zeroed and isMovingPad keeps its value.
            if (Mathf.Abs(horizontal) > Mathf.Abs(vertical))
            {
                vertical = 0;
                isMovingPad = true;
            }
            else if (Mathf.Abs(vertical) > Mathf.Abs(horizontal))
            {
                horizontal = 0;
                isMovingPad = true;
            }
			
            // Each direction acts on release: the flag is set while the axis passes 0.5 and the
            // move happens on the frame it drops back. isMovingPad survives the released, tied
            // frame and is cleared by ChangeButtonSelected, so one press gives one step.
            if (horizontal < -0.5f)
            {
                bLeftOn = true;
            }
            else if (bLeftOn)
            {
                bLeftOn = false;
                if (isMovingPad == true)
                {
                    ChangeButtonSelected(false);
                }
            }

            if (horizontal > 0.5f)
            {
                bRightOn = true;
            }
            else if (bRightOn)
            {
                bRightOn = false;
                if (isMovingPad == true)
                {
                    ChangeButtonSelected(true);
                }
            }

            // Positive vertical advances the index and negative vertical goes back, the same as
            // right and left.
            if (vertical > 0.5f)
            {
                bDownOn = true;
            }
            else if (bDownOn)
            {
                bDownOn = false;
                if (isMovingPad == true)
                {
                    ChangeButtonSelected(true);
                }
            }

            if (vertical < -0.5f)
            {
                bUpOn = true;
            }
            else if (bUpOn)
            {
                bUpOn = false;
                if (isMovingPad == true)
                {
                    ChangeButtonSelected(false);
                }
            }

            // Submit runs on the first frame it is no longer reported down.
            if (GameControl.isButtonDown("Submit"))
            {
                bSelectOn = true;
            }
            else if (bSelectOn)
            {
                bSelectOn = false;
                ExecuteButtonSelected();
            }

            // Tab passes true, so it advances like right. On the first press the index becomes 0
            // and then 1.
            if(Input.GetKeyDown(KeyCode.Tab))
            {
                bLeftOn = true;
                if (firstTime == true)
                {
                    firstTime = false;
                    lastButtonSelected = 0;
                }
                ChangeButtonSelected(bLeftOn);
            }  
            
            
            if ((Input.GetMouseButtonUp(0)))
            {
                // Every click repaints the highlight for the current index before the hit test.
                ChangeButtonMaterials();
                Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);

                // Physics.Raycast hits only 3D colliders, so the buttons need them.
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject.GetComponent<ButtonsSelection>())
                    {
                        buttonSelected = hit.collider.gameObject.GetComponent<ButtonsSelection>();
                        // goMissionsMenu blocks a second play after the levels scene load has been
                        // requested.
                        if (buttonSelected.option == ButtonsSelection.idOption.play && goMissionsMenu == false)
                        {
                            buttonPlay();
                        }
                        else if (buttonSelected.option == ButtonsSelection.idOption.credits)
                        {
                            // A credits click opens credits only when nothing is open. Otherwise
                            // it calls the close path, even when achievements are the open view.
                            if (showingCredits == false && showingAchievements == false)
                            {
                                buttonCredits(1, true);
                            }
                            else
                            {
                                buttonCredits(0, false);
                            }
                        }
                        else if(buttonSelected.option == ButtonsSelection.idOption.achievements)
                        {
                        	showAchieventsAndroid();
                        }
						else if(buttonSelected.option == ButtonsSelection.idOption.signInOutGoogle)
						{
							SignInOutGoogle();
						}
                    }
                }
            }



        }

        // This looks the object up by name every frame. The result only ever turns bAnimBtnsEnd
        // on.
        if (GameObject.Find("MainScreen_GUI_Buttons").GetComponent<Animation>().isPlaying == true)
        {
            bAnimBtnsEnd = true;
        }
    }
	
    private void buttonPlay ()
    {
        goMissionsMenu = true;
        GameAudio.SFXPlay(GameAudio.SfxContinue, false, 1.0f);
        resetValues();
        SceneChangeManager.LoadLevelsScene();
    }

    /// <summary>
    /// The sound depends on the state before the change. Sprite 1 is shown while credits are open,
    /// and sprite 0 when they are closed. The camera collider is enabled only while credits show.
    /// </summary>
    private void buttonCredits(int sprite, bool isShowingCredits)
    {
    	if (showingCredits == false)
    	{
    		GameAudio.SFXPlay("credits");
    	}else {
    		GameAudio.SFXPlay(GameAudio.SfxBack);
    	}
    		
    	
        showingCredits = isShowingCredits;
        spCredits.sprite = spButtonsCredits[sprite];
        mainCamera.GetComponent<Collider>().enabled = showingCredits;
        bgCredits.gameObject.SetActive(showingCredits);
        arrowCredits.gameObject.SetActive(showingCredits);
    }

    private void buttonGameCenter()
    {
        if (showingAchievements == true)
        {
            GameAudio.SFXPlay(GameAudio.SfxBack, false, 1f);
            achievementsPanel.SetActive(false);
            showingAchievements = false;
        }
        else
        {
            GameAudio.SFXPlay(GameAudio.SfxContinue, false, 1f);
            achievementsPanel.SetActive(true);
            showingAchievements = true;
            // SendMessage calls SetInfo on the panel's components once it is active.
            achievementsPanel.SendMessage("SetInfo");
        }
    }

    private void ChangeButtonSelected(bool goRight)
    {
        isMovingPad = false;

        if (lastButtonSelected < 0 || lastButtonSelected > 2)
        {
            lastButtonSelected = 0;
        }

        // Moving left from 0 wraps to the last entry: 2 if either achievements button is active,
        // otherwise 1.
        if (goRight == false)
        {
            // While credits or achievements are open, the index does not change, but the repaint
            // and the sound below still happen.
            if (showingCredits == false && showingAchievements == false)
            {
                if (lastButtonSelected == 0)
                {
                    if (achievementsButton.activeSelf == true || achievementsAndroidBtn.activeSelf == true)
                        lastButtonSelected = 2;
                    else
                        lastButtonSelected = 1;
                }
                else
                {
                    lastButtonSelected--;
                }
            }
        }
        else
        {
            if (showingCredits == false && showingAchievements == false)
            {
                // Moving right from the last entry wraps to 0. Without achievements buttons, 1
                // goes to 0.
                if (lastButtonSelected >= (achievementsButton.activeSelf == true || achievementsAndroidBtn.activeSelf == true ? 2 : 1))
                { 
                    lastButtonSelected = 0;
                }
                else
                {
                    lastButtonSelected++;
                }
            }
        }

        ChangeButtonMaterials();
        GameAudio.SFXPlay(GameAudio.SfxBack);
    }
		



    private void ExecuteButtonSelected()
    {
        // Submit does nothing until mopEmerging has cleared isIntro.
        if (LogoAnimation.isIntro == false)
        {
            if (bAnimBtnsEnd == true && goMissionsMenu == false)
            {
                switch (lastButtonSelected)
                {
                    case 0:
                        buttonPlay();
                        break;
					case 1:
						if (LogoAnimation.isIntro == false)
                    	{
							if (showingCredits == false)
							{
								buttonCredits(1, true);
							}
							else
							{
								buttonCredits(0, false);
							}
						}
						break;
					case 2:
						showAchieventsAndroid();
						break;
                }
            }
        }
    }

    /// <summary>
    /// Every button is reset to white, then the current index is painted cyan. Index 2 colours both
    /// achievements buttons.
    /// </summary>
    private void ChangeButtonMaterials()
    {
        if (play != null)
        {
            play.transform.GetComponent<Renderer>().material.color = Color.white;
        }
        if (credits != null)
        {
            credits.transform.GetComponent<Renderer>().material.color = Color.white;
        }
        if (achievementsButton != null)
        {
            achievementsButton.transform.GetComponent<Renderer>().material.color = Color.white;
        }
		if (achievementsAndroidBtn != null)
		{
			achievementsAndroidBtn.transform.GetComponent<Renderer>().material.color = Color.white;
		}

        switch (lastButtonSelected)
        {
            case 0:
                if (play != null)
                {
                    play.transform.GetComponent<Renderer>().material.color = Color.cyan; 
                }
                break;

            case 1:
                if (credits != null)
                {
                    credits.transform.GetComponent<Renderer>().material.color = Color.cyan;
                }
                break;
			case 2:
				if (achievementsButton != null)
				{
					achievementsButton.transform.GetComponent<Renderer>().material.color = Color.cyan;
				}
				if (achievementsAndroidBtn != null)
				{
					achievementsAndroidBtn.transform.GetComponent<Renderer>().material.color = Color.cyan;
				}
				break;
        }
    }
	
    private void resetValues ()
    {
        // Static flags outlive scene loads, so they are restored both at Start and before leaving
        // for the levels scene.
        enemyCrushed.canMove = true;
        enemyCrushed.callCamera = false;
        LogoAnimation.cloudPlayed = false;
        LogoAnimation.skipIntro = false;
        LogoAnimation.isIntro = true;
        LogoAnimation.showButtonsMain = false;
    }
    
    private void getMoreGames()
    {
        
    }

    private void enableExitGame()
    {
        exitGame = true;
    }
	
    private void defineSocialButtons()
    {

    }
	
	private void getVisibilityButton()
	{
		if(GamePlay.androidversion == AndroidVersion.androidAmazon)
		{
			// Runs once; SetVisibilityGCButton then polls readiness.
			AGSClient.Init(false, true, false);
		}
	}
	
	private void SetVisibilityGCButton()
	{
		if(AGSClient.IsServiceReady())
		{
			achievementsAndroidBtn.SetActive (true);
		}else {
			achievementsAndroidBtn.SetActive (false);
		}
	}
	
	private void showAchieventsAndroid()
	{
		// Google opens the Social achievements UI. Amazon opens the overlay only while the service
		// reports ready.
		if(GamePlay.androidversion == AndroidVersion.androidGoogle)
		{
			Social.ShowAchievementsUI();
		}else if(GamePlay.androidversion == AndroidVersion.androidAmazon && AGSClient.IsServiceReady())
		{
			AGSClient.ShowGameCircleOverlay();
		}
	}
	
	private void CheckLogin()
	{
		// Authenticated state is stored, and the buttons turned on, only after showButtonsMain.
		// The unauthenticated branch stores 0 and dims the button on every tick. The value is
		// saved each second.
		if(Social.localUser.authenticated)
		{
			if(LogoAnimation.showButtonsMain == true)
			{
				
				PlayerPrefs.SetInt("isLogged", 1);
				SetModeButtons(true);
			}
		}
		else
		{
			PlayerPrefs.SetInt("isLogged", 0);
			SetModeButtons(false);
		}
		PlayerPrefs.Save();
		
	}
	
	private void SetModeButtons(bool authenticated)
	{
		// The buttons' state is shown by the sign-in button's alpha: 1.0 when authenticated, 0.3
		// otherwise. When not authenticated, the button appears only after showButtonsMain.
		if(authenticated)
		{
			GoogleSignInOutBtn.SetActive(true);

			// Enable Achievements
			GoogleAchievements.SetActive(true);
		
			// Changing Sprites
			GoogleSignInOutBtn.GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 1.0f);
		}
		else
		{
			if(LogoAnimation.showButtonsMain == true)
				GoogleSignInOutBtn.SetActive(true);
			
			GoogleAchievements.SetActive(false);
		
			GoogleSignInOutBtn.GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, .3f);
		}
	}
	
	private void SignInOutGoogle()
	{
		if(GamePlay.androidversion == AndroidVersion.androidGoogle) //only works with the google store
		{
			if(Social.localUser.authenticated)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
				
				PlayerPrefs.SetInt("isLogged", 0);
				PlayerPrefs.Save();
		
				// The button stays opaque until the next CheckLogin tick, within a second, sees
				// the user signed out and dims it.
				SetModeButtons(true);
			}
			else
			{
				// The result arrives in a callback, so isLogged and the buttons update only after
				// authentication completes.
				Social.localUser.Authenticate((bool success) =>
				{
					if (success)
					{
						PlayerPrefs.SetInt("isLogged", 1);
						SetModeButtons(true);
					}
					else
					{
		
						SetModeButtons(false);
						PlayerPrefs.SetInt("isLogged", 0);
					}
					
					PlayerPrefs.Save();
				}); 
			}
		}

	}
}
