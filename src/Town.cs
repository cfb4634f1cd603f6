/*
 * Town HP falls by 25 every coolDown while GlobalVar.isAttak is set. EnamyTH calls TakeDamage each
 * frame, so the timer counts down once per call. At 0 HP the town is destroyed and scene 2 loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Town : MonoBehaviour
{
    public int HP = 100;
    public float timer;

    public float coolDown;
    public void TakeDamage()
    {
        if (GlobalVar.isAttak)
        {
            if (timer > 0)
                timer -= Time.deltaTime;
            if (timer <= 0)
            {
                HP -= 25;
                timer = coolDown;
            }

            Debug.Log(HP);

            if (HP <= 0)
            {
                Destroy(gameObject);
                SceneManager.LoadScene(2);

            }
        }
    }

}
