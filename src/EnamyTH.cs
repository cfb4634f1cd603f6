using UnityEngine;

public class EnamyTH : MonoBehaviour
{
    public Transform target;

    public GameObject curTarget;

    private void Update()
    {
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
