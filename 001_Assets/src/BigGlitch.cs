/*
 * Replies with a line in TextBox when an object named "Piss(Clone)" collides with it; other
 * collisions are ignored.
 */
using UnityEngine;

[System.Serializable]
public class BigGlitch : MonoBehaviour
{
	public static GameObject player;
	
	public void Start ()
	{
		player = GameObject.Find("First Person Controller(Clone)");
	}
	
	public void OnCollisionEnter (Collision other)
	{
		if(other.gameObject.name == "Piss(Clone)")
		{
			TextBox.dialogue = "> (BIG GLITCH) SAYS: \"ACK! DON'T DO THAT! HAVE YOU NO DECENCY? UGH!\"";
		}
	}
}
