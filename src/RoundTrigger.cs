/*
 * A 100 HP enemy that runs toward a Unit in its trigger and attacks once within 0.7. While its
 * animator is in the attack state, it deals 5 HP every coolDown seconds to the unit's Unit_Script.
 * On exit it resets speed to 1, stops moving and plays whait.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoundTrigger : MonoBehaviour
{

    private Animator animait;

    public float HP = 100f;

    public float speed = 10f;
    private float distance;
    private bool isRun = false;
    private bool Move = false;
    public float timer;

    public float coolDown;


    public Image HealthBar;

    private void Update()
    {
        if (HP <= 0)
            Destroy(gameObject);

        // An HP of 100 fills the bar, and fillAmount clamps the value to 0..1.
        HealthBar.fillAmount = HP / 100f;

    }
    void Start()
    {
        animait = GetComponentInChildren<Animator>();
    }

    private void OnTriggerStay(Collider other)
    {

        if (other.tag == "Unit")
        {

            if (isRun == false) animait.Play("run");
            transform.LookAt(other.transform);

            // speed starts at 10, but the first stay frame with distance over 1 drops it to 1, so
            // only that first step moves at 10 per second.
            if (Move == true) transform.position = Vector3.MoveTowards(transform.position, other.transform.position, Time.deltaTime * speed);

            distance = Vector3.Distance(other.transform.position, transform.position);
            // Within 0.7 it attacks and slows to 0.1; farther off it chases. Beyond 1, speed resets
            // to 1. Between 0.7 and 1 the previous speed is kept.
            if (distance < 0.7f)
            {
                Move = false;
                isRun = true;
                speed = 0.1f;
                animait.Play("attack");
                if(animait.GetCurrentAnimatorStateInfo(0).IsName("attack"))
                {
                    if (timer > 0)
                    {
                        timer -= Time.deltaTime;
                    }

                    
                    if (timer <= 0)
                    {
                        // With the timer at 0, a unit at 12 HP goes to 7, then 2, then -3 on the
                        // third hit, which sets test.
                        other.GetComponent<Unit_Script>().HP -= 5f;
                        Debug.Log(other.GetComponent<Unit_Script>().HP);
                        if (other.GetComponent<Unit_Script>().HP <= 0)
                            other.GetComponent<Unit_Script>().test = true;

                        timer = coolDown;

                    }
                }
                

            }
            else Move = true;
            if (distance > 1f)
                speed = 1f;

            // This is checked after the attack, so a kill in this frame ends on whait rather than
            // attack.
            if (other.GetComponent<Unit_Script>().HP <= 0)
            {
                isRun = false;
                animait.Play("whait");
            } 

        }
    }

    private void OnTriggerEnter(Collider other)
    {
       
        if (other.tag == "Unit")
        {

            transform.LookAt(other.transform);

            Move = true;

        }

    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Unit")
        {
            animait.Play("whait");
            speed = 1f;
            Move = false;
            isRun = false;

        }
    }
}
