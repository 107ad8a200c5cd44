// Stand-in of the ads service: it shows no ad, it only prints what the menu asked for.
using UnityEngine;

public class AdsController : MonoBehaviour {

	void ShowAdmobBanner() => Debug.Log("AdsController: banner asked for");

	void AdmobInterShow() => Debug.Log("AdsController: interstitial asked for");
}
