using UnityEngine;

public class cls_system : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 1);
        }
        // Turns time back on when returning from a scene that froze it.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        AudioListener.volume = PlayerPrefs.GetInt("sound");
        // Fixes the camera to a 0.6 width to height ratio whatever the screen is.
        Camera.main.aspect = 0.6f;
    }
	
	void Update () {
        //Nếu bâm vào nut nhà hoặc nút quay lại
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            //Nếu scene không phải menu thì chuyển về lại menu
            if (Application.loadedLevel != 0)
            {
                // Leaving a game scene with Escape starts an interstitial.
                SA_Singleton<UM_AdManager>.instance.StartInterstitialAd();
                Application.LoadLevel(0);
            }else
            {
                Application.Quit();
            }
        }
	}
}
