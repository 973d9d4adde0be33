[System.Serializable]
public class HellzoneEndWorldPlay
 : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject crystal;
	public string endAnimation;
	bool animationPlayed;
	
	void Update() {
		bool isTrue = true;
		if (PlayerStates.tearOfGodCount == 3 && EndWorldStart.started == isTrue && !animationPlayed) {
			if (animation)
				animation.Play(endAnimation);
			crystal.SetActive(true);
			animationPlayed = true;
		}
	}
}
