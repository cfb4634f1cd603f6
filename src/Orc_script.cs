/*
 * Drives a melee enemy that chases and strikes objects tagged Unit inside its trigger. On entry it
 * sets Move and records the collider in enamy. While the unit stays, the orc runs toward it until
 * within 1, then plays attack. Once the animator reports that state, it deals 15 HP every coolDown
 * seconds to the unit's Unit_Script. On exit it stops moving and goes back to the whait animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Orc_script : MonoBehaviour
{

    private Animator animait;

    public float HP = 200f;

    public float speed = 2f;
    private float distance;
    private bool isRun = false;
    public bool Move = false;
    public float timer;

    public float coolDown;


    public Image HealthBar;

    public List<Collider> enamy;

    public bool Queue;

    private void Update()
    {
        // Destroy takes effect only after the current frame, so the bar update below still runs on
        // the frame of death.
        if (HP <= 0)
            Destroy(gameObject);

        // An HP of 200 fills the bar. fillAmount clamps to 0..1.
        HealthBar.fillAmount = HP / 200f;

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

            if (Move == true) transform.position = Vector3.MoveTowards(transform.position, other.transform.position, Time.deltaTime * speed);

            distance = Vector3.Distance(other.transform.position, transform.position);
            if (distance < 1f)
            {
                Move = false;
                isRun = true;
                animait.Play("attack");
                // Play only requests the state; damage waits until animator layer 0 actually
                // reports attack.
                if (animait.GetCurrentAnimatorStateInfo(0).IsName("attack"))
                {
                    // The timer only counts down on frames spent in range and in the attack state.
                    // With the timer at 0, a unit at 40 HP is hit at once, then every coolDown:
                    // 40, 25, 10, and -5 on the fourth hit.
                    if (timer > 0)
                    {
                        timer -= Time.deltaTime;
                    }

                    if (timer <= 0)
                    {
                        other.GetComponent<Unit_Script>().HP -= 15f;
                        Debug.Log(other.GetComponent<Unit_Script>().HP);
                        if (other.GetComponent<Unit_Script>().HP <= 0)
                        {
                            other.GetComponent<Unit_Script>().test = true;
                            // Only a unit this orc kills is removed from enamy; a unit that leaves
                            // alive stays in the list.
                            enamy.Remove(other);
                        }

                        timer = coolDown;

                    }
                }


            }
            else Move = true;

            // This runs after the distance branch, so at 10 HP or less whait is the last Play
            // request of the frame.
            if (other.GetComponent<Unit_Script>().HP <= 10)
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

            enamy.Add(other);

        }

    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Unit")
        {
            animait.Play("whait");
            Move = false;
            isRun = false;

        }
    }
}
