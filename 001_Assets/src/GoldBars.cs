/*
 * Gold pickup. Clicking within 6 units of the player plays the clip on the manager's audio, adds 6
 * to PlayerStates.gold, saves the total under Gold and destroys the bars.
 */
using UnityEngine;

public class GoldBars : MonoBehaviour
{
    public static GameObject player;
    public AudioClip useClip;
    private GameObject manager;
    
    public void Start()
    {
        manager = GameObject.Find("Manager(Clone)");
        player = GameObject.Find ("First Person Controller(Clone)");
    }
    
    public void OnMouseDown()
    {
        var playerDistance = Vector3.Distance(player.transform.position, transform.position);
        if(playerDistance <= 6)
        {
            manager.audio.PlayOneShot(useClip);
            // Example: 10 gold becomes 16.
            PlayerStates.gold += 6;
			ActionBox.dialogue = "> You got 6 [[GOLD BARS]]!";
            PlayerPrefs.SetInt("Gold", PlayerStates.gold);
            Destroy(gameObject);
        }
    }

    public void Main()
    {
    }
    
}
