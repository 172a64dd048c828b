/*
 * Shows the splash scene for two seconds of scaled time, then loads StartScene; Start launches the
 * wait and Update does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpleshScene: MonoBehaviour
{
    void Start()
    {
        StartCoroutine(startsceneplay());
    }
    IEnumerator startsceneplay()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("StartScene");
    }

    void Update()
    {
        
    }

   

}
