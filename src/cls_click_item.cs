/*
 * Makes a pickup collectable by clicking: it flies toward the matching bomb or thunder button, is
 * destroyed after 1.1 seconds, and a coroutine adds one to the controller's count after one
 * second.
 */
using UnityEngine;
using System.Collections;

public class cls_click_item : MonoBehaviour {
	public Item _item;

	private GameObject btn_thunder;
	private GameObject btn_boom;
	private bool _state_click;
	void Awake()
	{
		btn_thunder = FindObjectOfType<cls_btn_thunder>().gameObject;
		btn_boom = FindObjectOfType<cls_btn_boom>().gameObject;
	}

	void OnMouseDown()
	{
		// Later clicks are ignored once the pickup is collected.
		if(_state_click)return;
		   _state_click = true;
		switch (_item)
					 {
					 case Item.boom:
						  Destroy(gameObject,1.1f);
						  iTween.MoveTo(gameObject,btn_boom.transform.position,1.2f);
							  break;
					 case Item.thunder:
						  Destroy(gameObject,1.1f);
						  iTween.MoveTo(gameObject,btn_thunder.transform.position,1.2f);
							 break;
					 }
		StartCoroutine(AddValue());
	}

	IEnumerator AddValue()
	{
		yield return new WaitForSeconds(1);
		// Any item other than boom adds thunder.
		if(_item == Item.boom)cls_gameplay_ctrl._instance.AddBoom();
		else cls_gameplay_ctrl._instance.AddThunder();
	}
}
