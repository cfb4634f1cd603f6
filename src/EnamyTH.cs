using UnityEngine;

public class EnamyTH : MonoBehaviour
{
    public Transform target;

    public GameObject curTarget;

    private void Update()
    {
        // A destroyed unit, as on a scene load, sends no exit, so a target that reads as null
        // clears the flag too.
        if (!curTarget)
            GlobalVar.isAttak = false;
        // While the flag is set, the town is hit every frame. Town.TakeDamage limits the rate with
        // its own timer.
        if(GlobalVar.isAttak)
            target.GetComponent<Town>().TakeDamage();
       
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Unit")
        {
            GlobalVar.isAttak = true;
           
            curTarget = other.gameObject;
        }
    }

    
    private void OnTriggerExit(Collider other)
    {
        // Only the most recently entered unit clears the attack flag when it leaves.
        if (other.tag == "Unit" && other.gameObject == curTarget)
        {
            GlobalVar.isAttak = false;
        }
    }
}
