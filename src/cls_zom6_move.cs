/*
 * Drives a tougher falling enemy that takes three taps to kill, gives 3 points and drops a bomb or
 * lightning item where it dies. Unlike cls_move, it sets velocity in Update without checking the
 * game state, and its collisions apply in every state.
 */
using UnityEngine;

public class cls_zom6_move : MonoBehaviour {
    float _move_x, _move_y = -1;
    int _huongchay = 1;
    public Sprite _sprite_dead;
    public Sprite[] thunders;
    public GameObject itBoom, itThunder;
    bool dead = false;
    cls_gameplay_ctrl _gameplay;
    public AudioClip _click;
    public int _hearth = 3;
    void Awake() {
        _gameplay = FindObjectOfType<cls_gameplay_ctrl>();
    }
    // Use this for initialization
    void Start () {
        int rnd = Random.Range(0, 2);
        // Half the time it falls straight at 1.2 units per second; otherwise it moves diagonally
        // at (1.8, -0.9) after the one-fifth boost.
        if (rnd % 2 == 0)
        {
            _move_x = 0;
            _move_y = -1;
        }else
        {
            _move_x = 1.5f;
            _move_y = -0.75f;
        }
        _move_x += _move_x/5;
        _move_y += _move_y/5;
	}
	
	// Update is called once per frame
	void Update () {
        if (dead) return;
        // The x velocity is -_move_x * _huongchay, so 1 moves left and -1 moves right.
        rigidbody2D.velocity = new Vector2(_move_x * -_huongchay, _move_y);
	}

    public void OnMouseDown() {
        if (dead) { return; }


        _hearth--;
        gameObject.audio.PlayOneShot(_click);
        if (_hearth <= 0)
        {
            dead = true;
            rigidbody2D.velocity = Vector2.zero;
            rigidbody2D.AddForce(Vector3.zero);
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = _sprite_dead;
            _gameplay._score += 3;

            // The two items have even odds, and the dropped item is removed after 5 seconds if it
            // is still there.
            int rnd_item = Random.Range(0,2);
            if (rnd_item == 0) 
            Destroy(Instantiate(itThunder,transform.position,Quaternion.identity), 5f);
            else 
            Destroy(Instantiate(itBoom,transform.position,Quaternion.identity), 5f);

            Destroy(gameObject, 1);
        }else
        {
            // Animator triggers mark the damage: zb after the first tap and zc after the second.
            if(_hearth == 2)
            {
                gameObject.GetComponent<Animator>().SetTrigger("zb");
            }
            if(_hearth == 1)
            {
                gameObject.GetComponent<Animator>().SetTrigger("zc");
            }
        }
    }
    public void OnCollisionEnter2D(Collision2D coll)
    {
        switch (coll.gameObject.tag)
        {
            case "wallRight" :
                _huongchay = 1;
                break;
            case "wallLeft" :
                _huongchay = -1;
                break;
            case "wallBottom" :
                Destroy(gameObject);
                // The bottom wall lowers the stored heart value, which defaults to 1 when unset,
                // not the controller's _heart. cls_gameplay_ctrl.Start rewrites that value to 5 on
                // the next level load.
                int _heart = PlayerPrefs.GetInt("heart",1);
                _heart--;
                PlayerPrefs.SetInt("heart", _heart);
                break;
            case "boom":
                _gameplay._score += 3;
                Destroy(gameObject); break;
            case "thunder":
                // Lightning freezes it with a random sprite and removes it after 0.8 seconds.
                _gameplay._score += 3;
                int rnd = Random.Range(0, thunders.Length);
                dead = true;
                rigidbody2D.velocity = Vector2.zero;
                rigidbody2D.AddForce(Vector3.zero);
                gameObject.GetComponent<Animator>().enabled = false;
                gameObject.GetComponent<SpriteRenderer>().sprite = thunders[rnd];
                Destroy(gameObject, 0.8f);
                break;
            default: break;
        }
    }
}
