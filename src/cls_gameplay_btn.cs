/*
 * Pauses the game when a button named btn_pause is released, only while the gameplay controller is
 * in play state, by sending it ChangeState.
 */
using UnityEngine;

public class cls_gameplay_btn : MonoBehaviour {
	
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
					case "btn_pause" :
				if(_gameplay._stategame == StateGame.play)
						_gameplay.SendMessage("ChangeState",StateGame.pause,SendMessageOptions.DontRequireReceiver);
				break;
		}
	}
}
