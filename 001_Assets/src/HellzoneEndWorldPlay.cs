/// <summary>
/// Once the tear count reaches 3 and the end sequence has started, plays the configured animation
/// if one exists and shows the crystal, just once.
/// </summary>
[System.Serializable]
public class HellzoneEndWorldPlay
 : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject crystal;
	public string endAnimation;
	bool animationPlayed;
	
	void Update() {
		if (PlayerStates.tearOfGodCount == 3 && EndWorldStart.started == true && !animationPlayed) {
			if (animation)
				animation.Play(endAnimation);
			crystal.SetActive(true);
			animationPlayed = true;
		}
	}
}
