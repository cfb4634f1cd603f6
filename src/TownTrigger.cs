/*
 * Locks onto the first Unit that enters its trigger and hands it to the BattleTower as its target.
 * The lock releases when that unit exits or is destroyed, so the next unit to enter becomes the
 * new target.
 */
using UnityEngine;

public class TownTrigger : MonoBehaviour
{
    public BattleTower twr;
    public bool locked;
    public bool start;
    public GameObject curTarget;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Unit" && !locked)
        {
            start = true;
            twr.target = other.gameObject.transform;
            curTarget = other.gameObject;
            locked = true;
        }
    }

    private void Update()
    {
        // A destroyed unit sends no exit, so a target that reads as null also releases the lock.
        if (!curTarget)
        {
            locked = false;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.tag == "Unit" && other.gameObject == curTarget)
        {
            locked = false;
        }
    }
}
