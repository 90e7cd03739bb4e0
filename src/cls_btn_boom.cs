/*
 * Lets the player drag a bomb out of a tk2d button: pressing spawns a copy of the boom prefab,
 * dragging moves it under the pointer, and releasing enables its collider, triggers its "boom"
 * animation and spends one bomb through the shared gameplay controller. Each step only acts while
 * the game state is play and at least one bomb remains.
 */
using UnityEngine;

public class cls_btn_boom : MonoBehaviour {

	Vector3 screenPoint;
	Vector3 offset;
	public GameObject boom;
	private GameObject boomnew;

	private tk2dButton btn;
	private tk2dTextMesh _txt_boom;
	private bool click;

	void Awake ()
	{
		btn = GetComponent<tk2dButton> ();
		btn.ButtonDownEvent += OnClick;
	}

	void OnClick (tk2dButton source)
	{
			if (click)
					return;

			if(cls_gameplay_ctrl._instance._stategame != StateGame.play || cls_gameplay_ctrl._instance._boom < 1) return;

					screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
				 	boomnew = Instantiate(boom, transform.position, transform.rotation)as GameObject;
					offset = boomnew.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
					// click blocks a second spawn until OnMouseUp clears it.
					click = true;
	}

	public void OnMouseUp()
	{
		if (cls_gameplay_ctrl._instance._boom < 1 || cls_gameplay_ctrl._instance._stategame != StateGame.play) return;
		boomnew.GetComponent<CircleCollider2D>().enabled = true;
		boomnew.GetComponent<Animator>().SetTrigger("boom");
		cls_gameplay_ctrl._instance.SubBoom();
		click = false;
	}

	public void OnMouseDrag()
	{
		if(cls_gameplay_ctrl._instance._boom < 1)return;
			if (!click)return;
			if(cls_gameplay_ctrl._instance._stategame != StateGame.play) return;
			 Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			 Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint);
			 boomnew.transform.position = curPosition;
	}
}
