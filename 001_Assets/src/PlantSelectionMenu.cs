/*
 * Rewrites the attached GUIText every frame with the fixed planting-menu options.
 */
using System;
using UnityEngine;

	[Serializable]
	public class PlantSelectionMenu : MonoBehaviour
	{
		
		public virtual void Update()
		{
            guiText.text = "(1) PLANT [SEED]\n(2) PLANT [MEAT]\n(3) PLANT [CRUMB]\n(4) PLANT [BONE]\n(5) EXIT";
		}
		
	}
