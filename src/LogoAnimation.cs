/*
 * Runs the main-screen intro. An enemy sprite walks while enemyCrushed.canMove is set, and
 * enemyCrushed.callCamera starts the camera animation. When that animation ends, or when a click
 * or Submit skips it (accepted after one second), the logo plays and mopEmerging runs. The GUI
 * buttons then animate in, and the play button pulses. The static flags skipIntro, isIntro,
 * cloudPlayed and showButtonsMain are read elsewhere; MainScreenManager resets them.
 */
using UnityEngine;


public class LogoAnimation : MonoBehaviour
{
    private GameObject logoMOP;
	
    private bool scaled = true;
	
    /// <summary>
    /// Together with scaled = true, the counter starting at 8 makes the first pulse shrink for
    /// eight steps before the regular five-step cycle begins.
    /// </summary>
    private int scaleCounter = 8;
	
    private float scaleFactor = 0.004f;
	
    private Transform guiButtons;

    public static Camera animationCamera;
	
    private SpriteRenderer cloud;
	
    private bool logoPlayed;
	
    public static bool cloudPlayed;
	
    public static bool skipIntro;
	
    public static bool isIntro = true;
	
    public static bool showButtonsMain;
	
    private tk2dSpriteAnimator enemySprite;

    private tk2dSpriteAnimator mopSprite;
	
    private bool startPlayCamera;
	
    private Transform btnPlay;

    private bool buttonsEnabled;
	
    // Use this for initialization
    void Start()
    {
        logoMOP = GameObject.Find("MopLogo");
        guiButtons = GameObject.Find("Cameras").transform.Find("Anchor (LowerRight)").transform.Find("MainScreen_GUI_Buttons");
        btnPlay = GameObject.Find("Cameras").transform.Find("Anchor (LowerRight)").transform.Find("MainScreen_GUI_Buttons").transform.Find("playBtn");
        animationCamera = GameObject.Find("Cameras").GetComponent<Camera>();
        cloud = GameObject.Find("DarkFogs").transform.Find("darkFog1").GetComponent<SpriteRenderer>();
        mopSprite = GameObject.Find("mopSprite").GetComponent<tk2dSpriteAnimator>();
        cloud.GetComponent<Animation>().Play();
		
        callEnemy();
		
        logoMOP.SetActive(false);
		
        // buttonsEnabled stays false for one second, so clicks and Submit during that time cannot
        // skip the intro.
        Invoke("EnableButtons", 1f);
    }
	
    private void callEnemy()
    {
        enemySprite = GameObject.Find("enemySprite").GetComponent<tk2dSpriteAnimator>();
        enemySprite.Play("enemyWalking");
    }
	
    private void moveEnemy()
    {
        enemySprite.transform.Translate(Vector2.right * 0.5f * Time.deltaTime);			
    }
	
    // Update is called once per frame
    void Update()
    {
        if (buttonsEnabled == true)
        {
            if (Input.GetMouseButtonUp(0) || GameControl.isButtonDown("Submit"))
            {
                // The skip path runs only once: it stops the camera animation, sets camera x to
                // 32.2 while keeping y and z, and plays the logo itself.
                if (skipIntro == false)
                {
                    GameAudio.SFXPlay(GameAudio.SfxBack);
                    skipIntro = true;
                    animationCamera.GetComponent<Animation>().Stop();
                    animationCamera.transform.localPosition = new Vector3(32.2f, animationCamera.transform.localPosition.y, animationCamera.transform.localPosition.z);
                    logoMOP.SetActive(true);
                    logoMOP.GetComponent<Animation>().Play();
                    logoPlayed = true;
                    // The skip path waits 0.2s before mopEmerging; the natural end below waits
                    // 0.01s.
                    Invoke("mopEmerging", 0.2f);
                }
            }
        }
		
        // Both paths set skipIntro to true, which stops enemy movement and camera polling for the
        // rest of the scene.
        if (skipIntro == false)
        {
            if (enemyCrushed.canMove == true)
            {
                moveEnemy();
            }
			
            if (enemyCrushed.callCamera == true)
            {
                // Clearing the flag at once means each raise schedules playCamera only once.
                enemyCrushed.callCamera = false;
                Invoke("playCamera", 0.01f);
            }
			
            // isPlaying is also false before playCamera has run, so startPlayCamera keeps this
            // from firing before the camera animation starts. logoPlayed stops a repeat.
            if (animationCamera.transform.GetComponent<Animation>().isPlaying == false && startPlayCamera == true && logoPlayed == false)
            {
                logoMOP.SetActive(true);
                logoMOP.GetComponent<Animation>().Play();
                logoPlayed = true;
                skipIntro = true;
                Invoke("mopEmerging", 0.01f);
            }
        }
    }
	
    private void showButtons()
    {
        guiButtons.GetComponent<Animation>().Play();
        Invoke("startScale", 0.5f);
        // MainScreenManager reads showButtonsMain before it reveals the Google sign-in button.
        showButtonsMain = true;
    }
	
    private void mopEmerging()
    {
        isIntro = false;
        GameAudio.SFXPlay("MainScene_trash1");
        // Removing the Rigidbody2D stops physics from moving the sprite away from the fixed
        // position set next.
        Destroy(mopSprite.GetComponent<Rigidbody2D>());			
        mopSprite.transform.position = new Vector2(32f, 6);
        mopSprite.GetComponent<tk2dSprite>().SortingOrder = 7;
        mopSprite.Play("mopEmerging");
        Invoke("ScaleMOP", 0.1f);
        // Timeline from mopEmerging: scale at 0.1s, buttons animation at 1.5s, play-button pulse
        // at 2.0s (startScale adds 0.5s).
        Invoke("showButtons", 1.5f);
    }
	
    private void playCamera()
    {
        animationCamera.transform.GetComponent<Animation>().Play();
        startPlayCamera = true;
        cloudPlayed = true;
    }
	
    private void ScaleMOP()
    {
        mopSprite.transform.localScale = new Vector3(2, 2, 0);
    }
	
    private void startScale()
    {
        btnPlay.localScale = new Vector3(0.24f, 0.24f, 0f);
        // Repeats every 0.08s; nothing in this class cancels it.
        InvokeRepeating("scalePlayButon", 0.1f, .08f);
    }
	
    /// <summary>
    /// Each step adds or removes 0.004 on x and y. Starting at 0.24, the button shrinks 8 steps to
    /// 0.208, then grows 5 steps to 0.228, and then swings between 0.208 and 0.228.
    /// </summary>
    private void scalePlayButon()
    {
        if (!scaled)
        {
            btnPlay.localScale += new Vector3(scaleFactor, scaleFactor, 0f);
            scaleCounter++;
			
            if (scaleCounter == 5)
            {
                scaled = true;
            }			
        }
        else
        {
            btnPlay.localScale -= new Vector3(scaleFactor, scaleFactor, 0f);
            scaleCounter--;
			
            if (scaleCounter == 0)
            {
                scaled = false;
            }	
        }	
    }
	
    private void EnableButtons()
    {
        buttonsEnabled = true;
    }
}
