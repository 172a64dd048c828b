/*
 * Runs the start menu: it wires the menu buttons, applies the saved mute flags, opens and closes
 * the settings, exit and app panels, opens store pages and shares a screenshot through an Android
 * send intent. Start must run first, because it looks up the two shared audio objects by name and
 * nearly every handler then plays the click sound on btnsound. Actions that leave the screen or
 * open a panel wait half a second first, so the click sound is heard before the change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using System;
public class StartScene : MonoBehaviour
{
    /// <summary>
    /// Static, so these audio objects are shared with other scripts; Start fills them by name, and
    /// the handlers fail if no object with that name exists.
    /// </summary>
    public static GameObject bgsound;
    public static GameObject btnsound;

    public GameObject settingview;
    public GameObject exitview;
    public GameObject ourappview;
    public Button rate;
    public Button share;
    public Button ourapp;
    public Button play;
    public Button setting;
    public Button icon1;
    public Button icon2;
    public Button icon3;
    public Button icon4;
    public Button btnovclose;
    public Button btnsvsound;
    public Button btnsvmusic;
    public Button more;

    public Sprite soundon;
    public Sprite soundoff;
    void Start()
    {
        bgsound = GameObject.Find("bgsound");
        btnsound = GameObject.Find("btnsound");
        // Handlers that wait use coroutines and are started from lambdas, since AddListener takes
        // a plain action.
        rate.onClick.AddListener(()=> {
            StartCoroutine(btnrateaction());
        });
        share.onClick.AddListener(() => {
            StartCoroutine(ShareScreenshot());
        });
        ourapp.onClick.AddListener(() => {
            StartCoroutine(ourappaction());
        });
        more.onClick.AddListener(() => {
            StartCoroutine(moreappaction());
        });
        play.onClick.AddListener(()=> {
            StartCoroutine(btnplayaction());
        });
        setting.onClick.AddListener(()=> {
            btnsettingaction();
        });
        btnovclose.onClick.AddListener(()=> {
            closeourappaction();
        });
        // A flag of 1 means muted. A key that was never saved reads as 0, so a first run starts
        // with both sounds on.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            bgsound.GetComponent<AudioSource>().mute = true;
        }
        else
        {
            bgsound.GetComponent<AudioSource>().mute = false;
        }
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            btnsound.GetComponent<AudioSource>().mute = true;
        }
        else
        {
            btnsound.GetComponent<AudioSource>().mute = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // On Android the back key arrives as Escape, so pressing back only opens the exit panel
        // and does not quit.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitview.SetActive(true);
        }

    }
    public IEnumerator btnplayaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("LevelScene");
    }
    /// <summary>
    /// Shows the settings panel and sets each toggle icon from its saved flag: a flag of 0 shows
    /// soundon and 1 shows soundoff.
    /// </summary>
    public void btnsettingaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        settingview.SetActive(true);
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            btnsvsound.GetComponent<Image>().sprite = soundon;
        }
        else
        {
            btnsvsound.GetComponent<Image>().sprite = soundoff;
        }
        if (PlayerPrefs.GetInt("music") == 0)
        {
            btnsvmusic.GetComponent<Image>().sprite = soundon;
        }
        else
        {
            btnsvmusic.GetComponent<Image>().sprite = soundoff;
        }
        
    }
    /// <summary>
    /// Flips the saved music flag and keeps icon and mute in step with it. For example, a flag of 0
    /// becomes 1, the icon becomes soundoff and the background audio is muted.
    /// </summary>
    public void btnmusicaction()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            PlayerPrefs.SetInt("music", 1);
            btnsvmusic.GetComponent<Image>().sprite = soundoff;
            bgsound.GetComponent<AudioSource>().mute = true;
        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
            btnsvmusic.GetComponent<Image>().sprite = soundon;
            bgsound.GetComponent<AudioSource>().mute = false;
        }
        btnsound.GetComponent<AudioSource>().Play();
    }
    public void btnsoundaction()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
            btnsvsound.GetComponent<Image>().sprite = soundoff;
            btnsound.GetComponent<AudioSource>().mute = true;
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            btnsvsound.GetComponent<Image>().sprite = soundon;
            btnsound.GetComponent<AudioSource>().mute = false;
        }
        // The click plays after the mute has changed. Turning sound on is therefore heard, and
        // turning it off is silent.
        btnsound.GetComponent<AudioSource>().Play();
    }
    public void btnsvcloseaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        settingview.SetActive(false);
    }
    public void evexitbtnaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        // Application.Quit has no effect inside the editor.
        Application.Quit();
    }
    public void evclosebbtnaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        exitview.SetActive(false);
    }
 
    public IEnumerator btnrateaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.KukuMazeBall");
    }
    IEnumerator ourappaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        ourappview.SetActive(true);
    }
    IEnumerator moreappaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    void closeourappaction()
    {
        btnsound.GetComponent<AudioSource>().Play();
        ourappview.SetActive(false);
    }
    public IEnumerator ShareScreenshot()
    {
        btnsound.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        // The frame must finish rendering first, or ReadPixels would copy a half-drawn screen.
        yield return new WaitForEndOfFrame();
        // The texture has the full screen size. ReadPixels copies from the current render target
        // into its CPU copy, and EncodeToPNG then turns that copy into PNG bytes.
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();
        byte[] dataToSave = screenTexture.EncodeToPNG();
        // Each share makes a full-screen texture, freed once its PNG is taken.
        Destroy(screenTexture);
        // The file name uses the local time down to the second. Two shares within the same second
        // get the same name, and WriteAllBytes replaces the earlier file.
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(destination, dataToSave);
        // The Android classes exist only on the device, so in the editor the screenshot is saved
        // but nothing is shared.
        if (!Application.isEditor)
        {
            // Builds a send intent with a PNG type, a subject and a text body, each using the
            // standard Intent constants.
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Invite Kuku MazeBall");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "You have invited to play game  Kuku MazeBall.You can download at following link:https://play.google.com/store/apps/details?id=com.examplestudio.KukuMazeBall");
            // The saved screenshot goes with the text.
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            // The attachment is a file URI built from the saved path under persistentDataPath.
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            // The intent is started from Unity's current activity, so the system offers the apps
            // that can receive it.
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
        GetComponent<GUITexture>().enabled = true;
    }
}
