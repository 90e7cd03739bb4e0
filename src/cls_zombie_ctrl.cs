/*
 * Three repeating timers each spawn a random prefab from _zombie at y 4.6 and a random x from -1.8
 * to 1.8. They first fire at 3, 4 and 5 seconds, then repeat every 3, 2.8 and 2.5 seconds.
 */
using UnityEngine;

public class cls_zombie_ctrl : MonoBehaviour
{
    public GameObject[] _zombie;

    void Awake()
    {
        InvokeRepeating("InstanceZombie", 3, 3f);
        InvokeRepeating("InstanceZombie", 4, 2.8f);
        InvokeRepeating("InstanceZombie", 5, 2.5f);
    }

    void InstanceZombie()
    {
        int rnd_zom = Random.Range(0, _zombie.Length);
       
        float _rnd_x = Random.Range(-1.8f,1.8f);
        Instantiate(_zombie[rnd_zom], new Vector2(_rnd_x, 4.6f), Quaternion.identity);
    }
}
