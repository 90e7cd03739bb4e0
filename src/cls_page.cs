/*
 * Builds one page of up to 12 level buttons in a 4 x 3 grid for page _id and skips numbers above
 * _max_level. cls_select_level_ctrl sets the fields before Start runs.
 */
using UnityEngine;
using System.Collections;

public class cls_page : MonoBehaviour {
    public int _id, _max_level, _max_complete;
    public GameObject _go_btn_level;
	// Use this for initialization
	void Start () 
    {
		for (int i = 0; i < 4; i++)
		{
		    for (int j = 0; j < 3; j++)
		    {
			    // Numbers run row by row, so page 1, row 2, column 0 gives 12 + 2*3 + 0 + 1 = 19.
			    int _num = _id * 12 + (i * 3 + j + 1);
                if (_num <= _max_level)
                {
                    GameObject _go = NGUITools.AddChild(gameObject, _go_btn_level);
                    _go.name = "Level" + _num;
                    cls_btn_next_level _level = _go.GetComponent<cls_btn_next_level>();
                    _level._level = _num;
                    bool _enable;
                    if (_num <= _max_complete)
                    {
                        // The button for the highest completed level pulses between scale 1 and
                        // 1.1 every 0.8 seconds.
                        if (_num == _max_complete)
                        {
                            Hashtable table = new Hashtable();
                            table.Add("scale", Vector3.one * 1.1f);
                            table.Add("looptype", iTween.LoopType.pingPong);
                            table.Add("time", 0.8f);
                            iTween.ScaleTo(_go, table);
                        }
                        _enable = true; 
                    }else _enable = false;
                    // Columns sit at x -1, 0 and 1, and rows sit at y 2, 0.8, -0.4 and -1.6.
                    _go.transform.position = new Vector2(j - 1, 2f - i*1.2f);
                    
                    _level.SendMessage("SetState", _enable, SendMessageOptions.DontRequireReceiver);
                }
            }
		}
	}
}
