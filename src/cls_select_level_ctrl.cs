/*
 * Controls the level-select screen. Start seeds the level preferences and opens the page that
 * holds the highest completed level, and Init_Page rebuilds that page. Arrow buttons call
 * Change_level by SendMessage, and the change coroutine shrinks the current page, waits half a
 * second, then builds the new one. Each page is a plain GameObject with a cls_page that builds its
 * buttons in its own Start.
 */
using UnityEngine;
using System.Collections;

public class cls_select_level_ctrl : MonoBehaviour {
    public int _page;
    public int _max_level;
    public int _level_complete;
    public int _max_page;
    public GameObject _go_btn_level;

	void Start () 
	{
        if (!PlayerPrefs.HasKey(Global._pf_max_level_complete))
        {
            // On first run level 1 counts as completed, so it is unlocked.
            PlayerPrefs.SetInt(Global._pf_max_level_complete,1);
        }
        if (!PlayerPrefs.HasKey(Global._pf_max_level))
        {
            PlayerPrefs.SetInt(Global._pf_max_level, _max_level);
        }
        
        _level_complete = PlayerPrefs.GetInt(Global._pf_max_level_complete);
       
        // Twelve levels per page: completed level 12 gives page 0, and level 13 gives page 1.
        _page =(_level_complete  - 1) / 12;
        // Page count: the level count divided by 12, rounded up, so 24 levels give 2 pages.
        _max_page = (_max_level + 11) / 12;
        Init_Page();
	}
    void Init_Page()
    {
        tk2dSprite _pre = GameObject.Find("btn_pre").GetComponent<tk2dSprite>();
        tk2dSprite _next = GameObject.Find("btn_next").GetComponent<tk2dSprite>();
        // Sorting order -2 pushes the arrow that leads out of range behind other sprites; with a
        // single page the first test wins.
        if (_page == 0)
        {
            _pre.SortingOrder = -2;
            _next.SortingOrder = 0;
        }else if (_page == _max_page - 1)
        {
            _pre.SortingOrder = 0;
            _next.SortingOrder = -2;
        }else
        {
            _pre.SortingOrder = 0;
            _next.SortingOrder = 0;
        }
        Destroy_Page();
        GameObject _go = new GameObject();
        cls_page[] page = FindObjectsOfType<cls_page>();
        foreach(cls_page  item in page)
        {
            iTween.ScaleFrom(item.gameObject, Vector3.one, 0.5f);   
            
        }

        _go.name = "Page" + _page;
        // cls_page reads these fields in its Start, which runs after this method returns.
        cls_page _page_component = _go.AddComponent<cls_page>();
        _page_component._go_btn_level = _go_btn_level;
        _page_component._id = _page;
        _page_component._max_complete = _level_complete;
        _page_component._max_level = _max_level;
    }
    void Destroy_Page()
    {
        cls_page[] page = FindObjectsOfType<cls_page>();
        foreach(cls_page pa in page)
        {
            Destroy(pa.gameObject); 
        }
    }
    void Change_level(int value)
    {
        StartCoroutine(change(value));
    }
    IEnumerator change(int value)
    {
        // Moves outside 0.._max_page - 1 are ignored, such as +1 on the last page.
        if ((_page + value) >= 0 && (_page+value) < _max_page)
        {
            _page += value;
            cls_page[] page = FindObjectsOfType<cls_page>();
            foreach (cls_page item in page)
            {
                iTween.ScaleTo(item.gameObject, Vector3.zero, 0.5f);
            }
            yield return new WaitForSeconds(0.5f);
            Init_Page();
        }
        
    }
}
