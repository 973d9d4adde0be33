/*
 * Plays a clip at random whole-second intervals, optionally also at the first frame.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayClipAtInterval : MonoBehaviour
{
    public bool playAtStartup;

    public int lowTime;
    public int endTime;

    float trackedTime;
    int intervalTime;

    public AudioClip clipToPlay;

    bool playedAtStartup;

    public virtual void Update()
    {
        if(!playedAtStartup)
        {
            if(playAtStartup) audio.PlayOneShot(clipToPlay);
            playedAtStartup = true;
            // The first wait is exactly lowTime, and later waits are drawn from the range.
            intervalTime = lowTime;
        }

        trackedTime += Time.deltaTime;

        if(trackedTime >= intervalTime)
        {
            audio.PlayOneShot(clipToPlay);
            trackedTime = 0;
            // The integer Range excludes endTime, so with lowTime 5 and endTime 10 the next wait
            // is 5 to 9 seconds.
            intervalTime = UnityEngine.Random.Range(lowTime, endTime);
        }
    }
}
