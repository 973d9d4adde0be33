/*
 * Moves this object toward planet at speed units per second and, every 4 seconds from start,
 * advances a four-line goddess monologue shown in TextBox.
 */
using UnityEngine;

public class MoonMove : MonoBehaviour
{
public Transform planet;
public float speed;
private int dialogueCur;

public MoonMove()
{
dialogueCur = 1;
}

public void Start () 
{
InvokeRepeating("GoddessTalk", 0.0f, 4);
}

public void Update () 
{
float step = speed * Time.deltaTime; 
transform.position = Vector3.MoveTowards(transform.position, planet.position, step);
}

public void GoddessTalk ()
{
// dialogueCur starts at 1 and rises after each of the first three lines; at 4 it stops rising, so
// the fourth line is set again on every later call.
if (dialogueCur == 1)
{
TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"YOU FOOL! EVERYTHING IS RUINED! ALL WE CAN DO NOW IS WATCH...\"";
dialogueCur = dialogueCur + 1;
}
else if (dialogueCur == 2)
{
TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"I STILL CAN'T BELIEVE THIS! HOW EMBARRASSING!\"";
dialogueCur = dialogueCur + 1;
}
else if (dialogueCur == 3)
{
TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"DO YOU HAVE ANY POPCORN? I WANT TO ENJOY THIS AT LEAST!\"";
dialogueCur = dialogueCur + 1;
}
else if (dialogueCur == 4)
TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"OH! IT'S TOO MUCH! I'M GONNA CRY...\"";
}
}
