/*
 * Shows this object's dialogue in the shared TextBox and plays an optional clip when it is clicked
 * within 6 units of the player, who is found once in Start.
 */
using UnityEngine;

public class GlitchDialogue : MonoBehaviour
{
    public string dialogue;
    public AudioClip clipToPlay;
    
    public static GameObject player;
    
    public void Start()
    {
        player = GameObject.Find ("First Person Controller(Clone)");
    }
    
    public void OnMouseDown()
    {
        var distance = Vector3.Distance(player.transform.position, transform.position);
        if(distance <= 6)
        {
            TextBox.dialogue = dialogue;
            if( clipToPlay != null ) audio.PlayOneShot(clipToPlay);
        }
    }
    
    public void Main()
    {
    }
    
}
