/*
 * Each frame, removes the displayed bug, pendant or wallet object whose purchase flag is set in
 * CuriosityShop's static fields.
 */
using UnityEngine;

[System.Serializable]
public class CuriosityShopItems : MonoBehaviour
{
	public GameObject bug;
	public GameObject pendant;
	public GameObject wallet;

	// Update is called once per frame
	void  Update (){
		if (CuriosityShop.hasCBug == true){
			Destroy(bug);
		}
		if (CuriosityShop.hasCPendant == true){
			Destroy(pendant);
		}
		if (CuriosityShop.hasCWallet == true){
			Destroy(wallet);
		}

	}
}
