/*
 * Drives one selectable unit. A right click while it is selected picks a target point, and the
 * unit glides toward that point each frame. While it touches objects tagged Enamy or Orc it faces
 * them, and within reach it takes 25 HP from them each time a cooldown timer runs out. It
 * registers with the AllGameItems component on the GameController-tagged object at Start and
 * unregisters before destroying itself. ChekAnimation turns the isRun and attack flags into
 * Animator states.
 */
using UnityEngine;

public class Unit_Script : MonoBehaviour
{
    public float duration = 80.0F;
    /// <summary>
    /// Raycast hit point from the last accepted right click; it matters only while isRun is true.
    /// </summary>
    private Vector3 targetPosition;
    private bool isRun;
    private Animator animait;
    public bool isSelected;
    public AllGameItems gameItems; 
    public UnityEngine.UI.Image Health_Bar;
    /// <summary>
    /// Health on a 0 to 100 scale; the bar shows HP/100, so 75 fills three quarters.
    /// </summary>
    public float HP = 100f;

    float distance;

    /// <summary>
    /// Set once HP reaches zero; the next Update unregisters the unit and destroys it.
    /// </summary>
    public bool test = false;

    /// <summary>
    /// Counts down by frame time while an enemy is in reach and resets to coolDown after each hit;
    /// starting at 0, the first hit lands on the first frame in reach.
    /// </summary>
    public float timer;

    public float coolDown;

    public bool attack;

    void Start()
    {
        animait = GetComponentInChildren<Animator>();

        // The scene needs an object tagged GameController; otherwise g is null and the next line
        // throws.
        GameObject g = GameObject.FindGameObjectWithTag("GameController");
        gameItems = g.GetComponent<AllGameItems>();
        gameItems.NewUnit(this.gameObject);
    }

    void Update()
    {
        Health_Bar.fillAmount = HP/100f;
        // Orders are taken only while selected, and a click that hits no collider leaves the
        // current target unchanged.
        if (Input.GetMouseButtonDown(1) && isSelected)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out RaycastHit hit))
            {
                isRun = true;
                targetPosition = hit.point;
            }
        }

        // The positions themselves are compared, so only the target counts as arrived.
        if(isRun && transform.position != targetPosition)
        {
            transform.LookAt(targetPosition); //куда двигаемся
            // Step factor is 1/(duration*distance), so a far target moves slowly at first and
            // speeds up as the gap closes. Example: duration 80 and distance 2 gives 1/160 of the
            // gap this frame; at 0.5 it gives 1/40. Zero distance would divide by zero, but the
            // position check above stops that.
            transform.position = Vector3.Lerp(transform.position, targetPosition, 1f/(duration*Vector3.Distance(transform.position, targetPosition))); //команда идти
            ChekAnimation(); //спец функция, которая проверяет, какая анимация установится
        }
        else if (isRun && transform.position == targetPosition)
        {
            isRun = false; //остановка бега
            ChekAnimation();
        }

        if(test)
        {
            GameObject g = GameObject.FindGameObjectWithTag("GameController");
            gameItems = g.GetComponent<AllGameItems>();
            gameItems.DeleteUnit(this.gameObject);
            Destroy(gameObject);
        }
        if (attack)
        ChekAnimation();
            if(!attack)
            ChekAnimation();
    }

    /// <summary>
    /// Each call removes a fixed 25 HP, so four calls from 100 bring HP to 0 and flag the unit for
    /// removal.
    /// </summary>
    public void TakeDamage()
    {
        HP -= 25;
        if (HP <= 0) test = true;
    }

    /// <summary>
    /// Checks run in order, so a later Play can replace an earlier one in the same call; standing
    /// still with attack false always ends in Wait.
    /// </summary>
    private void ChekAnimation()
    {
        //Анимация бега:
        if (isRun && animait.GetCurrentAnimatorStateInfo(0).IsName("Wait"))
            animait.Play("Runing");
        //Анимация ожидания:
        if (!isRun && animait.GetCurrentAnimatorStateInfo(0).IsName("Runing"))
            animait.Play("Wait");
        //Анимация атаки:
        if (!isRun && animait.GetCurrentAnimatorStateInfo(0).IsName("Wait") && attack == true)
            animait.Play("Attack");
        if (!isRun && attack == false)
            animait.Play("Wait");
    }

    void OnTriggerEnter(Collider other)
    {
        // Facing snaps on first contact, before OnTriggerStay starts measuring distance.
        if(other.tag == "Enamy")
            {
                transform.LookAt(other.transform);
            }
    }

     void OnTriggerStay(Collider other)
    {

         if (other.tag == "Enamy")
            {
                transform.LookAt(other.transform);
                distance = Vector3.Distance(other.transform.position, transform.position);
                if (distance <= 1)
                { 
                    attack = true;
                    if (timer > 0)
                    {
                        timer -= Time.deltaTime;
                    }
                    if (timer <= 0)
                    {
                        // Each hit takes 25 from the RoundTrigger HP; at 50 or less attack is
                        // cleared for this frame, so 100 to 75 to 50 clears it on the second hit.
                        other.GetComponent<RoundTrigger>().HP -= 25;
                        if (other.GetComponent<RoundTrigger>().HP <= 50)
                            attack = false;
                        timer = coolDown;
                    }
                }
                // At a distance of exactly 1 both checks hold, so a hit may land and attack still
                // ends false.
                if (distance >= 1)
                    attack = false;
            }

            // Same reach, timer and damage rule as above, applied to Orc_script HP; both tags
            // share one timer.
            if (other.tag == "Orc")
            {
                transform.LookAt(other.transform);
                distance = Vector3.Distance(other.transform.position, transform.position);
                if (distance <= 1)
                { 
                    attack = true;
                    if (timer > 0)
                    {
                        timer -= Time.deltaTime;
                    }
                    if (timer <= 0)
                    {
                        other.GetComponent<Orc_script>().HP -= 25;
                        if (other.GetComponent<Orc_script>().HP <= 50)
                            attack = false;
                        timer = coolDown;
                    }
                }
                if (distance >= 1)
                    attack = false;
            }

    }
    /// <summary>
    /// Only logs the exit; attack is not reset here.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
     Debug.Log("Объект вышел");
    }
}
