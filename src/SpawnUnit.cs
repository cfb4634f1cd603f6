/*
 * Pressing C spends 50 food to spawn spawnobject at spawnpointer. GetKeyDown gives one unit per
 * press, so 120 food buys two units and leaves 20.
 */
using UnityEngine;

public class SpawnUnit : MonoBehaviour
{
    public GameObject spawnpointer;
    public GameObject spawnobject;

   
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.C) && GlobalVar.EatCount >= 50)
        {
            Instantiate(spawnobject, spawnpointer.transform.position, Quaternion.identity);
            GlobalVar.EatCount -= 50;
        }
    }
}
