/*
 * Removes its object once the game leaves the play and pause states. It also exposes public calls
 * that play its audio or destroy it.
 */
using UnityEngine;

public class cls_destroy : MonoBehaviour
{
    public void PlayAudio()
    {
        gameObject.audio.Play();
    }
    public void Destroy()
    {
        Destroy(gameObject);
    }
    void Update()
    {
        if (cls_gameplay_ctrl._instance._stategame != StateGame.play 
            && cls_gameplay_ctrl._instance._stategame != StateGame.pause)
        {
            Destroy(gameObject);
        }
    }
}
