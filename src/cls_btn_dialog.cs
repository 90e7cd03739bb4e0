/*
 * Handles dialog buttons on release, choosing the action by the GameObject's name: load scene 0,
 * reload the current scene, or ask the gameplay controller to return to play.
 */
using UnityEngine;

public class cls_btn_dialog : MonoBehaviour {

	
	private cls_gameplay_ctrl _gameplay;
	private tk2dButton btn;
	void Awake ()
	{
		_gameplay = FindObjectOfType<cls_gameplay_ctrl>();
			btn = GetComponent<tk2dButton> ();
				btn.ButtonUpEvent += OnClick;
	}
	void OnClick (tk2dButton source)
	{
				switch (this.gameObject.name)
				{
					case "btn_menu" :
						Application.LoadLevel(0);
							break;
					case "btn_replay" :
						// Time.timeScale is global and survives scene loads, so it is reset before
						// reloading.
						Time.timeScale = 1;
						Application.LoadLevel(Application.loadedLevel);
						PlayerPrefs.SetInt(Global._pf_current_level,_gameplay._level);
							break;
					case "btn_next" :
						Application.LoadLevel(Application.loadedLevel);
							break;
					case "btn_resume" :
						_gameplay.SendMessage("ChangeState",StateGame.play,SendMessageOptions.DontRequireReceiver);
							break;
				}
	}
}
