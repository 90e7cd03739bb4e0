/*
 * Runs one level of play. Awake registers the static _instance and may start an interstitial.
 * Start reads the current level and sets the target score and the item counters. Update compares
 * the score with the target while in play. ChangeState clears dialog-tagged objects, freezes time
 * and spawns the pause, game-over or next-level dialog. Enemy scripts edit _score and _heart
 * directly and reach the private ChangeState through SendMessage.
 */
using UnityEngine;

public class cls_gameplay_ctrl : MonoBehaviour
{
    public StateGame _stategame;
    public GameObject _go_pause;
    public GameObject _go_nextlevel;
    public GameObject _go_gameover;
    public tk2dTextMesh _txt_heart, _txt_thunder, _txt_boom, _txt_score;
    internal int _heart, _thunder, _boom;
    public int _level, _score, _max_score;
    internal static cls_gameplay_ctrl _instance;
    public GameObject _tip;
    public float spawnTime = 5f;
    public float spawnDelay = 3f;

    
    public void Awake() {
        _instance = this;
        // On first launch the counter is created at 0 and an interstitial is started; the check
        // below covers the later launches.
        if (!PlayerPrefs.HasKey("quangcao")) {
            PlayerPrefs.SetInt("quangcao", 0);
            SA_Singleton<UM_AdManager>.instance.StartInterstitialAd();
        }
        else if (PlayerPrefs.GetInt("quangcao") % 2 == 0) {
            SA_Singleton<UM_AdManager>.instance.StartInterstitialAd();
        }
    }
	// Use this for initialization
	public void Start () 
    {
        Time.timeScale = 1;
        // All three counts are written as 5 before being read, so each clamp leaves 5.
        PlayerPrefs.SetInt("heart", 5);
        PlayerPrefs.SetInt("boom", 5);
        PlayerPrefs.SetInt("thunder", 5);
        _heart = Mathf.Clamp(PlayerPrefs.GetInt("heart"), 3, 15);
        _boom = Mathf.Clamp(PlayerPrefs.GetInt("boom"), 2, 15);
        _thunder = Mathf.Clamp(PlayerPrefs.GetInt("thunder"), 2, 15);

        _txt_heart.text = _heart.ToString();
        _txt_boom.text = _boom.ToString();
        _txt_thunder.text = _thunder.ToString();


        _level = PlayerPrefs.GetInt(Global._pf_current_level);
        // Level 3 needs 3 * 10 + 5 = 35 points.
        _max_score = _level * 10 + 5;
        GameObject go_tip = Instantiate(_tip) as GameObject;
        go_tip.transform.GetComponent<tk2dTextMesh>().text = string.Format("Target: {0}",_max_score);
        Destroy(go_tip, 3);

        int _pr_level = PlayerPrefs.GetInt(Global._pf_max_level);


        // Stores this level as the highest reached when the saved value is not above it.
        if (_pr_level <= _level)
        {
            PlayerPrefs.SetInt(Global._pf_max_level, _level);
        }
	}

    private void Update()
    {
        // Outside play this returns early, so the switch to nextlevel fires only once.
        if (_stategame != StateGame.play) { return; }
        _txt_score.text = _score.ToString();
        if (_score >= _max_score)
        {
            ChangeState(StateGame.nextlevel);
        }
    }




    private void ChangeState(StateGame _pr_stategame)
    {
        _stategame = _pr_stategame;
        DestroyGameObject();
        // Time stays frozen in every state except play, which sets it back to 1.
        Time.timeScale = 0f;
        switch (_pr_stategame)
        {
            case StateGame.play :
                Time.timeScale = 1f;
                break;
            case StateGame.pause :
                Instantiate(_go_pause);
                break;
            case StateGame.gameover :
                // Labels are written on the referenced object before Instantiate, so the spawned
                // copy shows them.
                _go_gameover.transform.FindChild("lbl_level").GetComponent<tk2dTextMesh>().text = "Level: " + _level;
                _go_gameover.transform.FindChild("lbl_score").GetComponent<tk2dTextMesh>().text = "Score: " + _score;
                Instantiate(_go_gameover);
                break;
            case StateGame.nextlevel:
                PlayerPrefs.SetInt("quangcao", PlayerPrefs.GetInt("quangcao")+1);
                PlayerPrefs.SetInt(Global._pf_current_level, _level + 1);
                // Clearing level 4 saves current level 5 and raises the completed marker to 5 if
                // it was 5 or lower.
                if (PlayerPrefs.GetInt(Global._pf_current_level) >= PlayerPrefs.GetInt(Global._pf_max_level_complete))
                {
                    PlayerPrefs.SetInt(Global._pf_max_level_complete, PlayerPrefs.GetInt(Global._pf_current_level));
                }
                // Item counts are saved clamped to 3..10, so 1 becomes 3 and 12 becomes 10.
                PlayerPrefs.SetInt("boom", Mathf.Clamp(_boom, 3, 10));
                PlayerPrefs.SetInt("thunder", Mathf.Clamp(_thunder, 3, 10));
                _go_nextlevel.transform.FindChild("lbl_score").GetComponent<tk2dTextMesh>().text = "Score: " + _score;
                Instantiate(_go_nextlevel);
                break;
            default :
                break;
        }
    }
    private void DestroyGameObject()
    {
        if (GameObject.FindWithTag("dialog"))
        {
            GameObject[] list = GameObject.FindGameObjectsWithTag("dialog");
            foreach (GameObject item in list)
            {
                Destroy(item);
            }
        }
    }

    /// <summary>
    /// Each Sub/Add method moves one counter by one and refreshes its label.
    /// </summary>
    internal void SubHeart() {
        _heart--;
        _txt_heart.text = _heart.ToString();
    }
    internal void SubBoom()
    {
        _boom--;
        _txt_boom.text = _boom.ToString();
    }
    internal void SubThunder()
    {
        _thunder--;
        _txt_thunder.text = _thunder.ToString();
    }
    internal void AddHeart() {
        _heart++;
        _txt_heart.text = _heart.ToString();
    }
    internal void AddBoom() {
        _boom++;
        _txt_boom.text = _boom.ToString();
    }
    internal void AddThunder() {
        _thunder++;
        _txt_thunder.text = _thunder.ToString();
    }
}
