/*
 * Caches the object's tk2dButton and the level-select controller in Awake. OnClick switches on the
 * object's name, and none of its cases does anything.
 */
using UnityEngine;

public class cls_btn_level : MonoBehaviour {

	private cls_select_level_ctrl _select_level ;
    tk2dButton btn;

	void Awake () 
	{
        btn = GetComponent<tk2dButton>();
        _select_level = FindObjectOfType<cls_select_level_ctrl>();
	}
	
	void OnClick() 
	{

        switch (gameObject.name)
        {
            
           
            case "btn_next":
                
                break;
            default:
                break;
        }
	}
}
