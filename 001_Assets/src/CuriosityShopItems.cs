using UnityEngine;

[System.Serializable]
public class CuriosityShopItems : MonoBehaviour
{
	public GameObject bug;
	public GameObject pendant;
	public GameObject wallet;

	// Update is called once per frame
	void  Update (){
		bool activeCheck;
		activeCheck = true;
		if (CuriosityShop.hasCBug == activeCheck){
			Destroy(bug);
		}
		if (CuriosityShop.hasCPendant == activeCheck){
			Destroy(pendant);
		}
		if (CuriosityShop.hasCWallet == activeCheck){
			Destroy(wallet);
		}

	}
}
