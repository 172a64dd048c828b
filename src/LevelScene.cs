using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Level menu; each level button is wired in the inspector to btnlevelaction with its number.
/// </summary>
public class LevelScene : MonoBehaviour
{
    private GameObject btnsound;

    void Start()
    {
        btnsound = GameObject.Find("btnsound");
    }
    public void btnlevelaction(string level)
    {
        StartCoroutine(levelplayaction(level));
    }
    IEnumerator levelplayaction(string level)
    {
        btnsound.GetComponent<AudioSource>().Play();
        // Play.Start spawns the level prefab that this key names.
        PlayerPrefs.SetString("level", level);
        // The half-second wait lets the click sound be heard before the scene is replaced.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("PlayScene");
    }
}
