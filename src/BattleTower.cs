/*
 * Fires a bullet at the current target after each delayShoot wait while target is set; TownTrigger
 * supplies that target and each Bullet homes in on it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleTower : MonoBehaviour
{
    public Transform ShootElement;
    public GameObject bullet;
    public Transform target;
    private bool isShoot;
    public float delayShoot;

    private void Update()
    {
        if (target)
        {
            // isShoot keeps only one coroutine pending at a time, so with delayShoot 2 the tower
            // fires about one bullet every 2 seconds.
            if (!isShoot)
            {
                StartCoroutine(shootDelay());
            }
        }
    }

    IEnumerator shootDelay()
    {
        isShoot = true;
        yield return new WaitForSeconds(delayShoot);
        GameObject OBJ = Instantiate(bullet,ShootElement.position, Quaternion.identity);
        OBJ.GetComponent<Bullet>().target = target;
        isShoot = false;
    }
}
