/*
 * Lets the player drag a horizontal thunder strike from a tk2d button: pressing spawns the prefab
 * at x 0 and the button's height, dragging moves it vertically with the pointer, and releasing
 * fires it. Each action needs play state and at least one thunder charge.
 */
using UnityEngine;

public class cls_btn_thunder : MonoBehaviour {
	Vector3 screenPoint;
	Vector3 offset;
	public GameObject thunder;
	private GameObject thundernew;
	private cls_gameplay_ctrl _gameplay;

	private tk2dButton btn;
	private bool click;
	void Awake ()
	{
		this._gameplay = FindObjectOfType<cls_gameplay_ctrl>();
		btn = GetComponent<tk2dButton> ();
		btn.ButtonDownEvent += OnClick;
	}
	
	void OnClick (tk2dButton source)
	{
		if (click || this._gameplay._stategame != StateGame.play || cls_gameplay_ctrl._instance._thunder<1) return;
		thundernew = Instantiate(thunder,new Vector2(0,transform.position.y),Quaternion.identity)as GameObject;
		offset = new Vector2 (0, thundernew.transform.position.y- Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
		click = true;
	}

	public void OnMouseUp()
	{
						if(cls_gameplay_ctrl._instance._thunder < 1 || this._gameplay._stategame != StateGame.play)return;
        float diff = this.transform.position.y - this.thundernew.transform.position.y;
        // A release within 0.5 units of the button's height counts as cancelled: the strike is
        // removed and no charge is spent.
        if (Mathf.Abs(diff) < 0.5f)
        {
            Destroy(this.thundernew);
            click = false;
            return;
        }
		cls_gameplay_ctrl._instance.SubThunder();
		thundernew.GetComponent<BoxCollider2D>().enabled = true;
		thundernew.GetComponent<Animator>().SetTrigger("thunder");
		// The fired strike is destroyed one second later.
		Destroy(thundernew,1);
		click = false;
	}
	
	public void OnMouseDrag()
	{
		 if(cls_gameplay_ctrl._instance._thunder < 1)return;
		if(!click) return;
		if(this._gameplay._stategame != StateGame.play)return;
        if (!thundernew) return;
        // Only y follows the pointer, clamped to -3.8..3.2; x stays 0.
        Vector2 curPosition = new Vector2(0, Mathf.Clamp(Camera.main.ScreenToWorldPoint(Input.mousePosition).y, -3.8f, 3.2f));
        thundernew.transform.position = curPosition;
	}
}
