/*
 * Each frame, sets the legacy Animation component's default-clip playback speed to myNewAnimSpeed,
 * initially 1.
 */
using UnityEngine;

[System.Serializable]
public partial class AnimationSpeed : MonoBehaviour {
	public float myNewAnimSpeed;
	
	public AnimationSpeed() {
		myNewAnimSpeed = 1;
	}
	
	public virtual void Start() {
	}
	
	public virtual void Update() {
		animation[animation.clip.name].speed = myNewAnimSpeed;
	}
	public virtual void Main() {
	}
}
