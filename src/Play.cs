/*
 * Runs one level of a tilt-controlled ball game. Start finds the shared sound objects by name and
 * applies the stored sound and music settings. It then sizes the background and four walls to the
 * camera view, instantiates the level prefab picked by the stored level number and places the ball
 * for it. Update drives the ball from the accelerometer, animates the moving obstacles of levels
 * 20, 21 and 22, and counts a 300-second timer down to the game-over panel. Time.timeScale is the
 * shared pause switch: 0 freezes physics, the countdown and the timed waits, so each button that
 * closes or leaves a panel sets it back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Play: MonoBehaviour
{
    /// <summary>
    /// Ball moved by tilt; Start gives it a start position per level and Update overwrites its
    /// Rigidbody velocity every frame.
    /// </summary>
    public GameObject sphere;
    /// <summary>
    /// Scaled in Start to the camera's visible width and height so it fills the view at any aspect
    /// ratio.
    /// </summary>
    public GameObject BgQuad;

    [Header("UI")]
    public Image exitview;
    public Image paeuseview;
    /// <summary>
    /// Its activeSelf state doubles as the flag that keeps the time-up branch in Update from firing
    /// more than once.
    /// </summary>
    public Image gameoverview;

    /// <summary>
    /// Scratch reference reused for each wall, the level instance and every obstacle looked up in
    /// Update; it holds whatever was assigned last.
    /// </summary>
    private GameObject clone;
    private Vector3 temppos;

    [Header("Obj. Prefabs")]
    public Object blackwall;
    public Object redwall;
    /// <summary>
    /// Level prefabs indexed by level number minus one, so level "1" uses element 0.
    /// </summary>
    public Object[] level;
    public Text level_txt;

    /// <summary>
    /// Seconds left in the level; set to 300 in Start for levels 1 to 25 and reduced by scaled
    /// frame time in Update.
    /// </summary>
    private float timer;
    /// <summary>
    /// String copy of timer, refreshed every Update; being static, it can be read through the class
    /// without an instance.
    /// </summary>
    public static string globaltimer;
    public Text timer1;
    private string currenttimer;
    /// <summary>
    /// Level 21 direction flag: false moves the sliding boxes to their inner targets, true to their
    /// outer ones.
    /// </summary>
    private bool boxesout;
    /// <summary>
    /// These four are found by name in Start, which must run before any handler that plays or mutes
    /// them.
    /// </summary>
    public static GameObject btnsound;
    public static GameObject gamecompletesound;
    public static GameObject gameoversound;
    public static GameObject starsound;
    public Button btnevexit;
    public Button btnpvmainmenu;
    public Button btngovmainmenu;

    public Button btnpvsound;
    public Button btnpvmusic;
    /// <summary>
    /// Shown when the stored preference is 0; soundoff is shown for any other value.
    /// </summary>
    public Sprite soundon;
    public Sprite soundoff;

    /// <summary>
    /// Hides the exit panel and lets time run again, leaving the scene as it was.
    /// </summary>
    public void btnevcloseaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        exitview.gameObject.SetActive(false);
        Time.timeScale = 1;
    }
    public void btnevcontineueaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        exitview.gameObject.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Freezes play and opens the pause panel, setting both toggle sprites from the stored
    /// preferences each time it opens.
    /// </summary>
    public void btnpauseaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        paeuseview.gameObject.SetActive(true);
        Time.timeScale = 0;

        if (PlayerPrefs.GetInt("sound")==0)
        {
            btnpvsound.GetComponent<Image>().sprite = soundon;
        }
        else
        {
            btnpvsound.GetComponent<Image>().sprite = soundoff;
        }
        if (PlayerPrefs.GetInt("music") == 0)
        {
            btnpvmusic.GetComponent<Image>().sprite = soundon;
        }
        else
        {
            btnpvmusic.GetComponent<Image>().sprite = soundoff;
        }


    }
    public void btnpvresumeaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        paeuseview.gameObject.SetActive(false);

        Time.timeScale = 1;
    }
    /// <summary>
    /// Reloads the current scene, which rebuilds the walls, level and timer from scratch in Start.
    /// </summary>
    public void btnpvrestartaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        paeuseview.gameObject.SetActive(false);

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        // Time.timeScale is global and survives the reload; the new scene's Start also sets it to
        // 1.
        Time.timeScale = 1;

    }

    /// <summary>
    /// SceneManager.LoadScene finishes on a later frame, so the panel hiding and time reset after
    /// it still run.
    /// </summary>
    public void btngovplayagainaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        gameoverview.gameObject.SetActive(false);
        Time.timeScale = 1;

    }
    /// <summary>
    /// Flips the stored music preference between 0 (on) and 1 (muted), updates the sprite and mutes
    /// or unmutes StartScene.bgsound to match.
    /// </summary>
    public void btnmusicaction()
    {
        if (PlayerPrefs.GetInt("music")==0)
        {
            PlayerPrefs.SetInt("music", 1);
            btnpvmusic.GetComponent<Image>().sprite=soundoff;
            StartScene.bgsound.GetComponent<AudioSource>().mute = true;

        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
            btnpvmusic.GetComponent<Image>().sprite=soundon;
            StartScene.bgsound.GetComponent<AudioSource>().mute = false;

        }
        btnsound.GetComponent<AudioSource>().Play();

    }
    /// <summary>
    /// Flips the stored sound preference between 0 (on) and 1 (muted) and applies it to all four
    /// effect sources at once.
    /// </summary>
    public void btnsoundaction()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound",1);
            btnpvsound.GetComponent<Image>().sprite=soundoff;
            btnsound.GetComponent<AudioSource>().mute = true;
            gamecompletesound.GetComponent<AudioSource>().mute = true;
            gameoversound.GetComponent<AudioSource>().mute = true;
            starsound.GetComponent<AudioSource>().mute = true;

        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            btnpvsound.GetComponent<Image>().sprite=soundon;
            btnsound.GetComponent<AudioSource>().mute = false;
            gamecompletesound.GetComponent<AudioSource>().mute = false;
            gameoversound.GetComponent<AudioSource>().mute = false;
            starsound.GetComponent<AudioSource>().mute = false;

        }


        // Played after the mute change, so the click is silent when sound is turned off and
        // audible when it is turned back on.
        btnsound.GetComponent<AudioSource>().Play();

    }


    #region "Other methods"
    /// <summary>
    /// Parents the level instance under the object named Quad and sets only its local x scale to
    /// 0.15, keeping y and z; it also plays the click sound, once per level load.
    /// </summary>
    private void Resize(GameObject levelobject)
    {
        btnsound.GetComponent<AudioSource>().Play();

        levelobject.transform.parent=GameObject.Find("Quad").transform;
        Vector3 scale = levelobject.transform.localScale;
        scale.x = 0.15f;
        levelobject.transform.localScale=scale;
    }

    /// <summary>
    /// After two seconds of scaled time, sends the level 21 boxes back inward; pausing delays it
    /// because the wait stops while timeScale is 0.
    /// </summary>
    IEnumerator turnboxesin()
    {
        yield return new WaitForSeconds(2f);
        boxesout = false;
        }
    #endregion

    /// <summary>
    /// The half-second wait lets the click sound play before the scene unloads; it uses scaled
    /// time, so time frozen by the exit panel is restored first.
    /// </summary>
    IEnumerator btnevexitaction()
    {
        Time.timeScale = 1;
        btnsound.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(.5f);
        SceneManager.LoadScene("LevelScene");
    }
    /// <summary>
    /// Same wait as the exit coroutine; the game-over panel is hidden only after the wait, so it
    /// stays on screen while the click plays.
    /// </summary>
    IEnumerator btngovmainmenuaction()
    {
        Time.timeScale = 1;
        btnsound.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(.5f);
        gameoverview.gameObject.SetActive(false);
        SceneManager.LoadScene("StartScene");
    }
    /// <summary>
    /// Hides the pause panel after the half-second wait and then loads the start scene.
    /// </summary>
    IEnumerator btnpvmainmenuaction()
    {
        Time.timeScale = 1;
        btnsound.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(.5f);

        paeuseview.gameObject.SetActive(false);
        SceneManager.LoadScene("StartScene");
    }

    /// <summary>
    /// Runs once per scene load, so a restart repeats every step below.
    /// </summary>
    void Start()
    {
        // Done first because the mute settings below and every button handler use these objects.
        btnsound = GameObject.Find("btnsound");
        gamecompletesound = GameObject.Find("gamecompletesound");
        gameoversound = GameObject.Find("gameoversound");
        starsound = GameObject.Find("starsound");
       
        // These three buttons are wired in code because their actions are coroutines; each click
        // starts a new one.
        btnpvmainmenu.onClick.AddListener(() => { StartCoroutine(btnpvmainmenuaction()); });
        btnevexit.onClick.AddListener(() => { StartCoroutine(btnevexitaction()); });
        btngovmainmenu.onClick.AddListener(() => { StartCoroutine(btngovmainmenuaction()); });
        
        // Clears any freeze left from the previous scene.
        Time.timeScale = 1;
        // Tilt input registers no touches, so without this the device's idle timeout could dim the
        // screen during a level.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        float camheight = Camera.main.orthographicSize * 2;
        // Height times aspect ratio; camheight * Screen.width is already a float, so no integer
        // division happens. Example: orthographicSize 5 on a 1920 by 1080 screen gives height 10
        // and width 10 * 1920 / 1080 = 17.78.
        float camwidth = camheight * Screen.width / Screen.height;
        BgQuad.transform.localScale = new Vector3(camwidth, camheight, 1);


        // Stored value 1 means muted and anything else unmuted, the same rule the toggles write.
        if (PlayerPrefs.GetInt("music") == 1)
        {
                StartScene.bgsound.GetComponent<AudioSource>().mute = true;
        }
        else
        {
            StartScene.bgsound.GetComponent<AudioSource>().mute = false;

        }

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            btnsound.GetComponent<AudioSource>().mute = true;
            gamecompletesound.GetComponent<AudioSource>().mute = true;
            gameoversound.GetComponent<AudioSource>().mute = true;
            starsound.GetComponent<AudioSource>().mute = true;
        }
        else
        {
            btnsound.GetComponent<AudioSource>().mute = false;
            gamecompletesound.GetComponent<AudioSource>().mute = false;
            gameoversound.GetComponent<AudioSource>().mute = false;
            starsound.GetComponent<AudioSource>().mute = false;
        }

        

        #region walls
        // All four walls are built the same way: scale from the view size, place at a viewport
        // point, then move by half the collider's extent so the wall sits inside that line; y is
        // then overwritten with a fixed height, so only x and z of the viewport point are kept.
        clone = (GameObject)Instantiate(blackwall, Vector3.zero, Quaternion.identity);
        clone.name = "topWall";
        // Spans 5/6 of the view width; with camwidth 17.78 that is 14.81 units, close to the 0.08
        // to 0.92 span between the side walls.
        clone.transform.localScale = new Vector3((camwidth*5/6), 0.6f, camheight/100);
        temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.7f, 0));
        // The top wall moves along -z here and the bottom wall along +z, each by half its collider
        // depth.
        temppos.z -= clone.GetComponent<BoxCollider>().bounds.size.z / 2;
        temppos.y = 0.3f;
        clone.transform.position = temppos;

        clone = (GameObject)Instantiate(blackwall, Vector3.zero, Quaternion.identity);
        clone.name = "bottomWall";
        clone.transform.localScale = new Vector3((camwidth*5/6), 0.6f, camheight/100);
        temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.1f, 0));
        temppos.z += clone.GetComponent<BoxCollider>().bounds.size.z / 2;
        temppos.y = 0.3f;
        clone.transform.position = temppos;


        clone = (GameObject)Instantiate(blackwall, Vector3.zero, Quaternion.identity);
        clone.name = "leftWall";
        // Depth is 0.6 of the view height and the wall is centred at viewport y 0.4, so it spans
        // viewport 0.1 to 0.7, the same lines the bottom and top walls use.
        clone.transform.localScale = new Vector3(camwidth / 60, 0.6f, camheight * 0.6f);
        temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.08f, 0.4f, 0));
        // The left wall moves along +x and the right wall along -x by half the collider width, so
        // both sit inside the 0.08 and 0.92 lines.
        temppos.x += clone.GetComponent<BoxCollider>().bounds.size.x / 2;
        temppos.y = 0.3f;
        clone.transform.position = temppos;

        clone = (GameObject)Instantiate(blackwall, Vector3.zero, Quaternion.identity);
        clone.name = "rightWall";
        clone.transform.localScale = new Vector3(camwidth / 60, 0.6f, camheight * 0.6f);
        temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.92f, 0.4f, 0));
        temppos.x -= clone.GetComponent<BoxCollider>().bounds.size.x / 2;
        temppos.y = 0.3f;
        clone.transform.position = temppos;
        #endregion

        // Shows the stored level string as is, for example "LEVEL 7".
        level_txt.text = "LEVEL " + PlayerPrefs.GetString("level");




        #region Level Finalize
        // The stored level string must parse to a number from 1 to the length of level; "7"
        // instantiates level[6] at the origin.
        clone = (GameObject)Instantiate(level[int.Parse(PlayerPrefs.GetString("level")) - 1], Vector3.zero, Quaternion.identity);
        // Each branch sets the ball's start point for one level at height 0.15, attaches the level
        // under Quad and sets 300 seconds. All of 1 to 25 have a branch; for any other number none
        // runs, so the ball is not moved, the level is not resized and timer stays 0.
        if (PlayerPrefs.GetString("level") == "1")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.15f, 0.14f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            // 300 seconds first displays as "5:0".
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "5")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.39f, 0.19f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
            
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "4")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.53f, 0.32f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
            
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "3")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.28f, 0.18f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "2")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.46f, 0.53f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
          
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "10")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.87f, 0.25f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "9")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.44f, 0.58f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "8")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.255f, 0.256f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
          
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "7")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.2f, 0.45f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "6")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.67f, 0.67f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "15")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.13f, 0.13f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "14")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.55f, 0.25f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "13")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.49f, 0.27f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "12")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.86f, 0.53f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "11")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.126f, 0.13f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
          
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "16")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.54f, 0.13f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
        
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "24")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.15f, 0.25f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
      
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "23")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.13f, 0.13f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
            
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "22")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.87f, 0.14f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
          
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "20")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.8f, 0.35f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "21")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.13f, 0.13f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
            
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "19")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.44f, 0.13f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
         
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "18")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.23f, 0.52f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
       
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "17")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.42f, 0.62f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
       
            Resize(clone);
            timer = 300;
        }
        if (PlayerPrefs.GetString("level") == "25")
        {
            temppos = Camera.main.ViewportToWorldPoint(new Vector3(0.13f, 0.13f, 0));
            temppos.y = 0.15f;
            sphere.transform.position = temppos;
           
            Resize(clone);
            timer = 300;
        }
        #endregion




    }

    #region Timer
    /// <summary>
    /// Runs while paused too; only what depends on scaled time or physics stops at timeScale 0.
    /// </summary>
    void Update()
    {
        globaltimer = timer.ToString();
        


        #region Movement
        float x = 0;
        float y = 0;

                #region accelerometer
                // Each tilt axis is rounded to one decimal, which gives a dead zone: 0.04 becomes
                // 0 and the ball stays still, while 0.26 becomes 0.3 and gives a speed of 2.1
                // along that axis.
                x = Input.acceleration.x;
                x = (float)System.Math.Round(x, 1);
                y = Input.acceleration.y;
                y = (float)System.Math.Round(y, 1);
                // Device x tilt drives world x and device y tilt drives world z; y is 0, so any
                // vertical speed is cleared each frame.
                Vector3 dir = new Vector3(x, 0.0f, y);
                // Velocity is replaced rather than added to, so the ball's speed follows the
                // current tilt directly with no build-up.
                sphere.GetComponent<Rigidbody>().velocity = dir * 7.0f;
                #endregion

              
            // Rotation is per frame and not scaled by deltaTime, so spin speed follows frame rate;
            // the obstacles stand still while timeScale is 0, as the ball and the timer do.
            if (PlayerPrefs.GetString("level") == "22" && Time.timeScale > 0)
            {
                #region rotation
                // Looked up by name every frame; the level prefab must contain objects with
                // exactly these names, or Find returns null and the Rotate call fails.
                clone = GameObject.Find("19round1");
                clone.transform.Rotate(0f, 2, 0f);
                clone = GameObject.Find("19round2");
                clone.transform.Rotate(0f, -2, 0f);
                clone = GameObject.Find("19round3");
                clone.transform.Rotate(0f, -2, 0f);
                #endregion
            }
            // Four rings at 0.7 degrees per frame, neighbours turning in opposite directions.
            if (PlayerPrefs.GetString("level") == "20" && Time.timeScale > 0)
            {
                #region rotation
                clone = GameObject.Find("20round1");
                clone.transform.Rotate(0f, 0.7f, 0f);
                clone = GameObject.Find("20round2");
                clone.transform.Rotate(0f, -0.7f, 0f);
                clone = GameObject.Find("20round3");
                clone.transform.Rotate(0f, 0.7f, 0f);
                clone = GameObject.Find("20round4");
                clone.transform.Rotate(0f, -0.7f, 0f);
                #endregion
            }
            // Level 21 slides twelve boxes in mirrored pairs between inner and outer x targets 0.5
            // apart, with box1 (17) as the one whose position decides the direction.
            if (PlayerPrefs.GetString("level") == "21" && Time.timeScale > 0)
            {
                #region rotation
                clone = GameObject.Find("box1 (17)");
                Debug.Log(clone.transform.position);

                // The switch points sit 0.01 short of each target (-1.55 inward, -2.05 outward),
                // which the easing below can reach even though it only gets closer to the target
                // each frame.
                if (clone.transform.position.x > -1.56f)
                {
                    boxesout = true;
                }
                else if (clone.transform.position.x < -2.04f)
                {
                    // A coroutine starts on each frame the box is past -2.04, and each clears
                    // boxesout two seconds later, so the boxes wait at the outer side before
                    // moving in.
                    StartCoroutine(turnboxesin());
                }
                // While boxesout is false, each box keeps its z and eases 5% of the remaining
                // distance per frame toward its inner x; from -2.05 toward -1.55 the first frame
                // moves 0.025, the next 0.02375.
                if (boxesout == false)
                {
                clone = GameObject.Find("box1 (17)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-1.55f, 0.3f, clone.transform.position.z),0.05f);
                clone = GameObject.Find("box1 (23)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-1.55f, 0.3f, clone.transform.position.z), 0.05f);

                clone = GameObject.Find("box1 (18)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-0.55f, 0.3f, clone.transform.position.z), 0.05f);
                clone = GameObject.Find("box1 (24)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-0.55f, 0.3f, clone.transform.position.z), 0.05f);
                clone = GameObject.Find("box1 (25)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-0.55f, 0.3f, clone.transform.position.z), 0.05f);
                clone = GameObject.Find("box1 (28)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-0.55f, 0.3f, clone.transform.position.z), 0.05f);
                
                clone = GameObject.Find("box1 (19)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(1.55f, 0.3f, clone.transform.position.z), 0.05f);
                clone = GameObject.Find("box1 (22)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(1.55f, 0.3f, clone.transform.position.z), 0.05f);

                clone = GameObject.Find("box1 (20)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(0.55f, 0.3f, clone.transform.position.z), 0.05f);
                clone = GameObject.Find("box1 (21)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(0.55f, 0.3f, clone.transform.position.z), 0.05f);
                clone = GameObject.Find("box1 (26)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(0.55f, 0.3f, clone.transform.position.z), 0.05f);
                clone = GameObject.Find("box1 (27)");
                clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(0.55f, 0.3f, clone.transform.position.z), 0.05f);
              
                }
                else
                {
                    // Outward targets are each inner target moved 0.5 away from x = 0: -1.55 to
                    // -2.05, -0.55 to -1.05, 0.55 to 1.05 and 1.55 to 2.05.
                    clone = GameObject.Find("box1 (17)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-2.05f, 0.3f, clone.transform.position.z), 0.05f);
                    clone = GameObject.Find("box1 (23)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-2.05f, 0.3f, clone.transform.position.z), 0.05f);

                    clone = GameObject.Find("box1 (18)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-1.05f, 0.3f, clone.transform.position.z), 0.05f);
                    clone = GameObject.Find("box1 (24)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-1.05f, 0.3f, clone.transform.position.z), 0.05f);
                    clone = GameObject.Find("box1 (25)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-1.05f, 0.3f, clone.transform.position.z), 0.05f);
                    clone = GameObject.Find("box1 (28)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(-1.05f, 0.3f, clone.transform.position.z), 0.05f);

                    clone = GameObject.Find("box1 (19)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(2.05f, 0.3f, clone.transform.position.z), 0.05f);
                    clone = GameObject.Find("box1 (22)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(2.05f, 0.3f, clone.transform.position.z), 0.05f);

                    clone = GameObject.Find("box1 (20)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(1.05f, 0.3f, clone.transform.position.z), 0.05f);
                    clone = GameObject.Find("box1 (21)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(1.05f, 0.3f, clone.transform.position.z), 0.05f);
                    clone = GameObject.Find("box1 (26)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(1.05f, 0.3f, clone.transform.position.z), 0.05f);
                    clone = GameObject.Find("box1 (27)");
                    clone.transform.position = Vector3.Lerp(clone.transform.position, new Vector3(1.05f, 0.3f, clone.transform.position.z), 0.05f);


                }
                #endregion
            }


        #endregion

        #region timer
        // The countdown and its display run only while GameFinish.gamecompleteds is 0, so the
        // shown time freezes once that value changes.
        if (GameFinish.gamecompleteds == 0)
        {
            
            // Whole seconds are rounded first, so 59.6 shows "1:0" and not "0:60". Example: timer
            // 125.4 rounds to 125, 2 minutes and 5 seconds, shown as "2:5"; seconds are not
            // zero-padded.
            float minutes = Mathf.Floor(Mathf.RoundToInt(timer) / 60f);
            float seconds = Mathf.RoundToInt(timer) % 60;
            // Freezes the game and opens the game-over panel when the shown time rounds to 0:0,
            // which is within half a second of the end.
            if (minutes == 0 && seconds == 0)
            {
                // This branch runs every frame once the time is up, so the freeze, the panel and its
                // sound come once; Main menu can then restore time for its half-second wait.
                if (!gameoverview.gameObject.activeSelf)
                {
                    Time.timeScale = 0;
                    gameoverview.gameObject.SetActive(true);
                    gameoversound.GetComponent<AudioSource>().Play();
                }
            }
            // The label is rewritten before the decrement, so it shows the value this frame
            // started with.
            timer1.text = minutes + ":" + seconds;
            // Time.deltaTime is 0 while timeScale is 0, so pausing or the game-over freeze stops
            // the countdown without a separate check.
            timer -= Time.deltaTime;
        }
        #endregion

        #region keyEvent
        // Escape opens the exit panel even over the pause or game-over panel; its close buttons
        // set timeScale back to 1.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitview.gameObject.SetActive(true);
            Time.timeScale = 0;
        }
        #endregion
    }
    private void FixedUpdate()
    {
    }
    #endregion
}
