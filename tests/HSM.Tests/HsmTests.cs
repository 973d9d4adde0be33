/*
 * Tests a scene with an intro, three girls, a murderer and a closing scene through a test host.
 * Start resets the engine, registers the builders for Scene and ClosingScene, loads one of them
 * and runs a frame. Click waits, then presses the left mouse button for one frame. Chase switches
 * on the girls' movement and the murderer script, which the intro otherwise turns on after its
 * text. Heading gives the yaw from one point to another, ignoring height.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HsmTests
{
	static void Start(string level = "Scene")
	{
		// Resetting first clears levels and objects left by an earlier test. Both levels are
		// registered before any load, because the murderer test expects a switch to ClosingScene.
		Engine.Reset();
		Engine.Level("Scene", Scene.Build);
		Engine.Level("ClosingScene", Scene.BuildClosing);
		Application.LoadLevel(level);
		Engine.Frame();
	}

	/// <summary>
	/// The default wait is 0.5 s. In the intro timing test a click 0.3 s after an accepted one is
	/// ignored, while one 0.5 s after it counts.
	/// </summary>
	static void Click(float after = 0.5f)
	{
		Engine.Run(after);
		Engine.Press("mouse 0");
		Engine.Frame();
	}

	static void Chase()
	{
		foreach (PlayerMovement girl in new[] { Scene.intro.myGirl1, Scene.intro.myGirl2, Scene.intro.myGirl3 }) girl.enabled = true;
		Scene.intro.myHSMScript.enabled = true;
	}

	/// <summary>
	/// The look direction is flattened to the ground; for example, from the origin to (10, 0, 0)
	/// gives 90, and to (0, 0, -10) gives 180.
	/// </summary>
	static float Heading(Vector3 from, Vector3 to) { return Quaternion.LookRotation(new Vector3(to.x - from.x, 0, to.z - from.z)).eulerAngles.y; }

	[Fact]
	public void Intro_ClicksPageTheLines_ThenEveryoneSwitchesOn_ThenTheMurderersLines()
	{
		Start();
		// 7.2 s is past the moment the intro text appears, so this click already pages it to the
		// second dialogue.
		Click(7.2f);
		Assert.True(Scene.intro.myGUIText.enabled && Scene.intro.myGUITextbox.enabled);
		Assert.Equal(Scene.intro.myIntroDialogue2, Scene.intro.myGUIText.text);
		Click();
		Assert.Equal(Scene.intro.myIntroDialogue3, Scene.intro.myGUIText.text);
		Click();
		Assert.Equal(Scene.intro.myIntroDialogue4, Scene.intro.myGUIText.text);
		// The murderer stays off until the next click closes the text and turns on the cameras,
		// girls and murderer. Later clicks page the murderer's lines.
		Assert.False(Scene.intro.myHSMScript.enabled);
		Click();
		Assert.False(Scene.intro.myGUIText.enabled || Scene.intro.myGUITextbox.enabled);
		Assert.True(Scene.intro.myCam1.enabled && Scene.intro.myCam2.enabled && Scene.intro.myCam3.enabled && Scene.intro.myMurdererCam.enabled);
		Assert.True(Scene.intro.myGirl1.enabled && Scene.intro.myGirl2.enabled && Scene.intro.myGirl3.enabled && Scene.intro.myHSMScript.enabled);
		Click();
		Assert.Equal(Scene.intro.myHSMText2, Scene.intro.myMurdererDialogue.text);
		Click();
		Click();
		Assert.Equal(Scene.intro.myHSMText4, Scene.intro.myMurdererDialogue.text);
	}

	[Fact]
	public void Intro_TitleFromOneToFiveSeconds_TextAt7_1_EarlyAndQuickClicksAreIgnored()
	{
		Start();
		// Times since the start frame: the title is hidden at 0.9 s and shown at 1.1 s, is still
		// shown at 4.9 s (that click changes nothing), and is hidden at 5.0 s. At 7.0 s there is
		// no text and the click is ignored; at 7.2 s the text is up and the click counts.
		Engine.Run(0.9f);
		Assert.False(Scene.intro.myTitleImg.enabled);
		Engine.Run(0.2f);
		Assert.True(Scene.intro.myTitleImg.enabled);
		Click(3.8f);
		Assert.True(Scene.intro.myTitleImg.enabled);
		Engine.Run(0.1f);
		Assert.False(Scene.intro.myTitleImg.enabled);
		Click(2);
		Assert.False(Scene.intro.myGUIText.enabled);
		Assert.Equal(0, Scene.intro.myCounter);
		Click(0.2f);
		Assert.True(Scene.intro.myGUIText.enabled);
		Assert.Equal(1, Scene.intro.myCounter);
		Click(0.3f);
		Assert.Equal(1, Scene.intro.myCounter);
		Click(0.2f);
		Assert.Equal(2, Scene.intro.myCounter);
	}

	[Fact]
	public void Girls_WalkTurnAndStand_TheCameraFollows_BillboardsFaceTheMainCamera()
	{
		Start();
		Chase();
		Scene.intro.myHSMScript.enabled = false;
		Scene.intro.myMurdererCam.enabled = true;
		PlayerMovement girl = Scene.intro.myGirl1;
		var billboard = new GameObject("Billboard").AddComponent<FaceCamera>();
		billboard.transform.position = new Vector3(10, 3, 0);
		var speed = girl.gameObject.AddComponent<AnimationSpeed>();
		girl.myPlayerAnim.clip = new AnimationClip { name = "Walk" };
		speed.myNewAnimSpeed = 2;
		Engine.SetAxis("Vertical", 1);
		Engine.Frame();
		// One frame with Vertical at 1 moves the girl from z 10 by 25 × 0.02 = 0.5.
		Assert.Equal(10 + 25 * 0.02f, girl.transform.position.z, 3);
		Assert.Equal(2, girl.myPlayerAnim["Walk"].speed);
		speed.enabled = false;
		Engine.Frame();
		// Once AnimationSpeed is disabled, Walk goes back from its override of 2 to 1.5.
		Assert.Equal(1.5f, girl.myPlayerAnim["Walk"].speed);
		Engine.SetAxis("Vertical", 0);
		Engine.SetAxis("Horizontal", 1);
		Engine.Frame();
		// With only Horizontal pressed, Stand plays at 0.3 and the girl turns 2 degrees in one
		// frame. The billboard at (10, 3, 0) is expected at yaw 270.
		Assert.Equal(0.3f, girl.myPlayerAnim["Stand"].speed);
		Assert.Equal(2, girl.transform.eulerAngles.y, 2);
		Assert.Equal(270, billboard.transform.eulerAngles.y, 1);
		Engine.SetAxis("Vertical", 1);
		Engine.Run(3);
		Engine.SetAxis("Horizontal", 0);
		Engine.Frame();
		Assert.Equal(0, girl.transform.position.y);
		Engine.SetAxis("Vertical", 0);
		Transform view = Scene.intro.myCam1.transform;
		Engine.Run(5);
		// After 5 s still, the follow camera sits 5 above the girl and 10 away on the ground, and
		// its heading to her equals her yaw, so it is directly behind her.
		Assert.Equal(girl.transform.position.y + 5, view.position.y, 1);
		Assert.Equal(10, Vector3.Distance(new Vector3(view.position.x, 0, view.position.z), new Vector3(girl.transform.position.x, 0, girl.transform.position.z)), 1);
		Assert.Equal(girl.transform.eulerAngles.y, Heading(view.position, girl.transform.position), 0);
	}

	[Fact]
	public void Murderer_ChasesTheNearestLivingGirl_KillsOnTouch_ClosingSceneAfterTheLast()
	{
		Start();
		Chase();
		Engine.Frame();
		// On the first frame the murderer faces yaw 0 and moves 9 × 0.02 = 0.18 along z.
		Assert.Equal(0, Scene.murderer.transform.eulerAngles.y, 1);
		Assert.Equal(9 * 0.02f, Scene.murderer.transform.position.z, 3);
		var scream = Scene.murderer.GetComponent<GetMurdered>();
		// Touching a girl destroys her, so the Unity object tests false, and plays myScream
		// exactly once.
		Engine.Trigger(Scene.murderer, Scene.girls[0]);
		Assert.False(Scene.girls[0]);
		Assert.Same(scream.myScream, scream.myAudioSource.oneShots.Single());
		Engine.Frame();
		// After each kill, the next frame turns the murderer toward the next girl still alive.
		Assert.Equal(Heading(Scene.murderer.transform.position, Scene.girls[1].transform.position), Scene.murderer.transform.eulerAngles.y, 1);
		Engine.Trigger(Scene.murderer, Scene.girls[1]);
		Engine.Frame();
		Assert.Equal(Heading(Scene.murderer.transform.position, Scene.girls[2].transform.position), Scene.murderer.transform.eulerAngles.y, 1);
		// An object tagged Untagged survives the same trigger.
		var stranger = new GameObject("Stranger") { tag = "Untagged" };
		stranger.AddComponent<Collider>();
		Engine.Trigger(Scene.murderer, stranger);
		Assert.True(stranger);
		Engine.Trigger(Scene.murderer, Scene.girls[2]);
		// The closing scene loads between 1.45 and 1.55 s after the last kill.
		Engine.Run(1.45f);
		Assert.Equal("Scene", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("ClosingScene", Application.loadedLevelName);
	}

	[Fact]
	public void Murderer_TiesGoToTheFirstGirl_ThenTheSecond_DeadGirlsAreIgnored()
	{
		Start();
		Chase();
		// All movement is stopped, so only the heading changes. All three girls are 10 from the
		// murderer, so each frame shows which one wins the tie: girl 0 at yaw 90, then girl 1 at
		// 270 once girl 0 is destroyed, then girl 2 at 180.
		foreach (GameObject girl in Scene.girls) girl.GetComponent<PlayerMovement>().enabled = false;
		Scene.intro.myHSMScript.mySpeed = 0;
		Scene.girls[0].transform.position = new Vector3(10, 0, 0);
		Scene.girls[1].transform.position = new Vector3(-10, 0, 0);
		Scene.girls[2].transform.position = new Vector3(0, 0, -10);
		Engine.Frame();
		Assert.Equal(90, Scene.murderer.transform.eulerAngles.y, 1);
		Object.Destroy(Scene.girls[0]);
		Engine.Frame();
		Assert.Equal(270, Scene.murderer.transform.eulerAngles.y, 1);
		Object.Destroy(Scene.girls[1]);
		Engine.Frame();
		Assert.Equal(180, Scene.murderer.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void TextBoxes_ATriggerShowsItsTextInTheTouchingGirlsBox_AClickHidesThemAll()
	{
		Start();
		// Three hidden text and box pairs are shared by the sign and the switch.
		GUIText[] texts = Enumerable.Range(0, 3).Select(i => Scene.Add<GUIText>("Girl box text", false)).ToArray();
		GUITexture[] boxes = Enumerable.Range(0, 3).Select(i => Scene.Add<GUITexture>("Girl box", false)).ToArray();
		var sign = new GameObject("Sign").AddComponent<Textbox>();
		var off = new GameObject("Switch").AddComponent<TextboxSwitchOff>();
		sign.myText = "A SIGN SAYS: GO HOME.";
		sign.myGirl1GUIText = off.myGirl1GUIText = texts[0];
		sign.myGirl2GUIText = off.myGirl2GUIText = texts[1];
		sign.myGirl3GUIText = off.myGirl3GUIText = texts[2];
		sign.myGirl1GUITextbox = off.myGirl1GUITextbox = boxes[0];
		sign.myGirl2GUITextbox = off.myGirl2GUITextbox = boxes[1];
		sign.myGirl3GUITextbox = off.myGirl3GUITextbox = boxes[2];
		// A trigger from the second girl is expected to enable only the second pair and put the
		// sign's text on screen.
		Engine.Trigger(sign.gameObject, Scene.girls[1]);
		Engine.Frame();
		Assert.Equal(new[] { false, true, false }, texts.Select(t => t.enabled));
		Assert.True(boxes[1].enabled);
		Assert.Contains("A SIGN SAYS: GO HOME.", Engine.Text());
		Engine.Press("mouse 0");
		Engine.Frame();
		Assert.False(texts.Any(t => t.enabled) || boxes.Any(b => b.enabled));
	}

	[Fact]
	public void Closing_TextAfterHalfASecond_ClicksPageIt_TheLastClickQuits()
	{
		Start("ClosingScene");
		// A click at 0.3 s comes before the text and changes nothing. The text appears by 0.55 s,
		// and the clicks at 0.85 s and 1.1 s page it.
		Click(0.3f);
		Assert.False(Scene.closing.myGUIText.enabled);
		Engine.Run(0.25f);
		Assert.True(Scene.closing.myGUIText.enabled && Scene.closing.myGUITextbox.enabled);
		Click(0.3f);
		Assert.Equal("THE MURDERER WENT HOME.", Scene.closing.myGUIText.text);
		Click(0.25f);
		Assert.Equal(Scene.closing.myText2, Scene.closing.myGUIText.text);
		Click();
		Assert.Equal(Scene.closing.myText3, Scene.closing.myGUIText.text);
		// The game must not quit on the third text. Only the click after it sets Engine.quit.
		Assert.False(Engine.quit);
		Click();
		Assert.True(Engine.quit);
	}
}
