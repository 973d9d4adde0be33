/*
 * Trigger volume for the glitch world with two outcomes. When the object named BigGlitchBod
 * enters, it is destroyed, the world is marked debugged and not glitched in both PlayerStates and
 * PlayerPrefs, and after a fade the player is placed and the House level is loaded. When the
 * player enters instead, the player is faded out, put back at this area's fixed start point, faded
 * in and told why.
 */
using UnityEngine;
using System.Collections;

public class GlitchWorldFall : MonoBehaviour
{
    public static GameObject player;
    
    public void Start()
    {
        player = GameObject.Find ("First Person Controller(Clone)");
    }
    
    public IEnumerator OnTriggerEnter( Collider other )
    {
        if(other.gameObject.name == "BigGlitchBod")
        {
            Destroy( other.gameObject );
            
            PlayerStates.worldDebugged = "True";
            PlayerStates.worldGlitched = "False";
            
            PlayerPrefs.SetString("WorldGlitched", "False");
            PlayerPrefs.SetString("WorldDebugged", "True");
            
            TextBox.dialogue = "> (GOD) SAYS: \"YOU HAVE DEFEATED THE [BIG GLITCH] AND BROKEN THE VERY ESSENCE OF THIS LAND. YOU MAY NOW RETURN TO YOUR WORLD BUT NOT WITHOUT SOME SLIGHT CHANGES...\"";
            
            Camera.main.SendMessage ("fadeOut");
    		// The one-second wait lets the camera fade finish before the player is moved.
    		yield return new WaitForSeconds (1f);
    		player.transform.position = new Vector3 (-3.75f, -1.5f, 8.25f);
			player.transform.rotation = Quaternion.Euler( 0f, 0f, 0f );
    		// No fadeIn is sent on this path, unlike the fall path below.
    		Application.LoadLevel ("House"); 
    		  
        }
        else if(other.gameObject.name == "First Person Controller(Clone)")
        {
            Camera.main.SendMessage ("fadeOut");
    		yield return new WaitForSeconds (1f);
    		player.transform.position = new Vector3 (-32f, -62.25f, 100f);
			player.transform.rotation = Quaternion.Euler( 0f, 0f, 0f );
    		Camera.main.SendMessage ("fadeIn");
    		
    		TextBox.dialogue = "> (GOD) SAYS: \"YOU HAVE FALLEN BUT DUE TO TECHNICAL ERRORS YOU HAVE STARTED AT THE BEGINNING OF THIS AREA ONCE MORE. NOW GO BEAT UP THAT BIG GLITCH!\"";
        }
    }
    
    public void Main()
    {
    }
}
