/*
 * Initializes the ad manager when it is not yet initialized, then creates a banner anchored at the
 * bottom center and shows it.
 */
using UnityEngine;

public class cls_quangcao : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    int bannerAdId = 0;
		if(!SA_Singleton<UM_AdManager>.instance.IsInited) {
            SA_Singleton<UM_AdManager>.instance.Init();
        }


        if (bannerAdId <= 0) {
            bannerAdId = SA_Singleton<UM_AdManager>.instance.CreateAdBanner(TextAnchor.LowerCenter);
            SA_Singleton<UM_AdManager>.instance.ShowBanner(bannerAdId);
        }
	}
}
