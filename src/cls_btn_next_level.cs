/*
 * Level button on the select screen. It shows its number when enabled, or clears the text and
 * shows the lock sprite when not. A tap saves _level as the current level and loads the GamePlay
 * scene.
 */
using UnityEngine;

public class cls_btn_next_level : MonoBehaviour {

    tk2dButton btn;
    [Space(10)]
    [Header("Sprites Lock and UnLock")]
    public int _level;
    public bool _enable;
    GameObject[] _go_display;
	
	void Awake()
	{
        btn = GetComponent<tk2dButton>();
        btn.ButtonUpEvent += OnClick;
	}
	
    void OnClick(tk2dButton source)
    {
        // Picking a different level resets the ad counter that cls_gameplay_ctrl.Awake checks, and
        // 0 is even, so the next GamePlay load starts an interstitial.
        if (_level != PlayerPrefs.GetInt(Global._pf_current_level))
        {
            PlayerPrefs.SetInt(Global._pf_current_level, _level);
            PlayerPrefs.SetInt("quangcao", 0);
        }
        Application.LoadLevel("GamePlay");
        
    }
	// Use this for initialization
	void Start () {
        if (_enable)
        {
            transform.GetComponentInChildren<tk2dTextMesh>().text = _level.ToString();
        } else
        {
            transform.GetComponentInChildren<tk2dTextMesh>().text = string.Empty;
            GetComponent<tk2dSprite>().SetSprite("lock");
        }
	}

    void SetState(bool _pr_enable)
    {
        _enable = _pr_enable;
        GetComponent<tk2dSprite>().SetSprite("choose");
        GetComponent<tk2dButton>().enabled = _enable;
    }
}
