using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on each level's goal; Play stops its countdown once the ball has entered it.
/// </summary>
public class GameFinish : MonoBehaviour
{
    public static int gamecompleteds;

    void Start()
    {
        // Static, so a new or reloaded level must clear the last level's completion.
        gamecompleteds = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        gamecompleteds = 1;
        Play.gamecompletesound.GetComponent<AudioSource>().Play();
    }
}
