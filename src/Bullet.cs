/*
 * Homes in on its target at Speed units per second and destroys itself if that target is gone.
 * When it touches the target, it calls the target's Unit_Script.TakeDamage and then destroys
 * itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public int Speed;
    public Transform target;

    public bool Check = true;

    // Update is called once per frame
    void Update()
    {
        if (!target)
            Destroy(gameObject);
        else
        {
           transform.position = Vector3.MoveTowards(transform.position, target.position, Time.deltaTime * Speed);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        // Any other collider the bullet passes through is ignored.
        if (other.gameObject.transform == target)
        {
            target.GetComponent<Unit_Script>().TakeDamage(); 
            Destroy(gameObject);
        }
    }
}
