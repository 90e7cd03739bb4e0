/*
 * Main-menu buttons are dispatched by object name. Play loads the level-select scene, sound
 * toggles the saved sound flag and its icon, and rate and more open store pages in the browser.
 */
using UnityEngine;

public class cls_menu_btn : MonoBehaviour {
    private tk2dButton btn;

    void Awake() 
    {
        btn = GetComponent<tk2dButton>();
        btn.ButtonUpEvent += OnClick;
        // The sound button takes its icon from the saved flag at start: 1 gives "sound" and any
        // other value gives "sound2".
        if (gameObject.name == "btn_sound")
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                GetComponent<tk2dSprite>().SetSprite("sound");
            }
            else
            {
                GetComponent<tk2dSprite>().SetSprite("sound2");
            }
        }
    }

    private void OnClick(tk2dButton source)
    {
        switch (gameObject.name)
        {
            case "btn_play" :
                Application.LoadLevel("LevelGame");
                break;
            case "btn_sound":
                // 1 - x flips the flag, so 1 becomes 0 and 0 becomes 1; the audio volume is then
                // set to that 0 or 1.
                PlayerPrefs.SetInt("sound", Mathf.Abs(1 - PlayerPrefs.GetInt("sound")));
                if (PlayerPrefs.GetInt("sound") == 1)
				{
                GetComponent<tk2dSprite>().SetSprite("sound");
				}
				else
				{
				GetComponent<tk2dSprite>().SetSprite("sound2");
				}
                AudioListener.volume = PlayerPrefs.GetInt("sound");
                break;
            case "btn_rate":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tapgame");
                break;
            case "btn_more":
                Application.OpenURL("https://play.google.com/store/search?q=pub%3AExample%20Studio");
                break;
            default:
                break;
        }
    }
}
