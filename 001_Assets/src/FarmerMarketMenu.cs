/*
 * Rewrites its GUIText every frame with the fixed price list matching the trades FarmerMarket
 * handles.
 */
using UnityEngine;

[System.Serializable]
public class FarmerMarketMenu : MonoBehaviour
{		
	public virtual void Update()
	{
		guiText.text = "SELL ME YOUR STUFF:\n(1) 5 [SEEDS]\nFOR: 10 [GOLD]\n(2) 5 [MEATS]\nFOR: 15 [GOLD]\n(3) 5 [CRUMBS]\nFOR: 20 [GOLD]\n(4) 5 [BONES]\nFOR: 50 [GOLD]\n(5) EXIT";
	}
}
