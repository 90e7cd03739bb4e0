/*
 * Drives a falling enemy. Start picks one of two headings at random, and FixedUpdate applies it as
 * velocity while the game is in play and the enemy is alive. Taps, walls, bombs and lightning
 * update the controller's _score and _heart directly, and game over is requested through
 * SendMessage when hearts run out.
 */
using UnityEngine;

public class cls_move : MonoBehaviour
{

    cls_gameplay_ctrl _gameplay;
    float _move_x, _move_y = -1;
    /// <summary>
    /// Horizontal sign: 1 moves left and -1 moves right, because the x velocity is -_move_x *
    /// _huongchay.
    /// </summary>
    int _huongchay = 1;
    public Sprite deadEnemy;
    public Sprite[] thunders;
    bool dead = false;
    public AudioClip _click;
    public int _hearth = 1;
    // Use this for initialization
    void Start()
    {
        _gameplay = FindObjectOfType<cls_gameplay_ctrl>();
        int rnd = Random.Range(0, 2);
        if (rnd % 2 == 0)
        {
            _move_x = 0;
            _move_y = -1;
        }
        else
        {
            _move_x = 1.5f;
            _move_y = -0.75f;
        }
        // Both parts grow by a fifth, so the diagonal heading (1.5, -0.75) becomes (1.8, -0.9) and
        // the straight one (0, -1) becomes (0, -1.2).
        _move_x += _move_x / 5;
        _move_y += _move_y / 5;
    }
    void FixedUpdate()
    {
        if (_gameplay._stategame != StateGame.play || dead) { return; }
        rigidbody2D.velocity = new Vector2(-_move_x * _huongchay, _move_y);
    }
    public void OnMouseDown()
    {
        if (_gameplay._stategame != StateGame.play) { return; }
        // Tapping an object tagged nv costs a heart, and game over is requested at zero hearts;
        // the tap still counts against _hearth below.
        if (gameObject.tag == "nv")
        {
            if (_gameplay._heart > 0)
            {
                _gameplay._heart--;
                _gameplay._txt_heart.text = _gameplay._heart.ToString();
            }
            if (_gameplay._heart <= 0)
            {
                _gameplay.SendMessage("ChangeState", StateGame.gameover, SendMessageOptions.DontRequireReceiver);
            }
        }

        _hearth--;
        gameObject.audio.PlayOneShot(_click);
        if (_hearth <= 0)
        {
            // A repeat tap on an enemy that is already dying stops here, so the kill scores only
            // once.
            if (dead) { return; }
            dead = true;
            GetComponent<PolygonCollider2D>().enabled = false;
            rigidbody2D.velocity = Vector2.zero;
            rigidbody2D.AddForce(Vector3.zero);
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = deadEnemy;
            _gameplay._score += 1;
            Destroy(gameObject, 1);
        }
        else
        {
            gameObject.GetComponent<Animator>().SetTrigger("zb");
        }
    }
    public void OnCollisionEnter2D(Collision2D coll)
    {
        
        if (_gameplay._stategame != StateGame.play) { return; }

        switch (coll.gameObject.tag)
        {
            case "wallRight" :
                // Hitting the right wall sends it left, and hitting the left wall sends it right.
                _huongchay = 1;
                break;
            case "wallLeft" :
                _huongchay = -1;
                break;
            case "wallBottom" :
                // Only zombies cost a heart on reaching the bottom, and other tags just vanish.
                // When hearts are already 0 the zombie is not destroyed here, but game over is
                // still requested.
                if (gameObject.tag == "zombie")
                {
                    if (_gameplay._heart > 0)
                    {
                        Destroy(gameObject);
                        _gameplay._heart--;
                        _gameplay._txt_heart.text = _gameplay._heart.ToString();
                    }
                    if (_gameplay._heart <= 0)
                    {
                        _gameplay.SendMessage("ChangeState", StateGame.gameover, SendMessageOptions.DontRequireReceiver);
                    } 
                }else
                Destroy(gameObject);
                break;
            case "boom":
                if (gameObject.tag == "zombie") 
                {
                    _gameplay._score += 1;
                    Destroy(gameObject);
                }
                break;
            case "thunder":
                // Lightning affects only zombies. The dead flag halts movement, and a random
                // lightning sprite shows for one second before the object is removed.
                if (gameObject.tag != "zombie") return;
                _gameplay._score += 1;
                int rnd = Random.Range(0, thunders.Length);
                dead = true;
                rigidbody2D.velocity = Vector2.zero;
                rigidbody2D.AddForce(Vector3.zero);
                gameObject.GetComponent<Animator>().enabled = false;
                gameObject.GetComponent<SpriteRenderer>().sprite = thunders[rnd];
                Destroy(gameObject,1);
                break;
        }
    }
}
