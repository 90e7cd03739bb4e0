/*
 * Routes taps on the level-select arrow and back buttons by the object's name. Next and previous
 * send Change_level with +1 or -1 to the level-select controller, and back loads scene 0.
 */
using UnityEngine;

public class cls_btn_next_ctrl : MonoBehaviour {

    cls_select_level_ctrl _select_level;
	tk2dButton btn;
	
	void Awake() {
        btn = GetComponent<tk2dButton>();
        btn.ButtonUpEvent += OnClick;
	}
	
	// Use this for initialization
	void Start () 
	{
        _select_level = FindObjectOfType<cls_select_level_ctrl>();
	}
	
	void OnClick(tk2dButton source)
	{
        switch (gameObject.name)
        {
            case "btn_next":
                // DontRequireReceiver stops a missing Change_level receiver from raising an error.
                _select_level.SendMessage("Change_level", 1, SendMessageOptions.DontRequireReceiver);
                break;
            case "btn_pre":
                _select_level.SendMessage("Change_level", -1, SendMessageOptions.DontRequireReceiver);
                break;
            case "btn_back" :
                Application.LoadLevel(0);
                break;
            default:
                break;
        }
	}
}
