/*
 * Fifteen seconds after start, fades out the main camera and this object's audio, then one second
 * later destroys the player, crosshair and manager objects found by name and loads BadEnd.
 */
using UnityEngine;
using System.Collections;

public class MoonCrash : MonoBehaviour
{
private float fadeTime;

public MoonCrash()
{
fadeTime = 1f;
}

public IEnumerator Start()
{
yield return new WaitForSeconds (15);
Camera.main.SendMessage ("fadeOut");
StartCoroutine (FadeAudio(fadeTime, AudioFadeMoon.Out));
yield return new WaitForSeconds (1);
Destroy (GameObject.Find("First Person Controller(Clone)"));
Destroy (GameObject.Find("Crosshair(Clone)"));
Destroy (GameObject.Find("Manager(Clone)"));
Application.LoadLevel ("BadEnd");
}

public IEnumerator FadeAudio(float timer, AudioFadeMoon fadeType)
{
float start = fadeType == AudioFadeMoon.In ? 0 : 1f;
float end = fadeType == AudioFadeMoon.In ? 1f : 0;
float i = 0;
// step is the fraction covered per second, so timer 1 gives step 1 and the volume runs from 1 to 0
// in about a second; Lerp clamps i, so the last frame's overshoot just holds the end value.
float step = 1f / timer;
while(i <= 1f)
{
i += step * Time.deltaTime;
audio.volume = Mathf.Lerp (start, end, i);
yield return null;
}
}
}

public enum AudioFadeMoon { In, Out }
