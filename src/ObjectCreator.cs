/*
 * Spawns a placement ghost and switches on the placement mode that matches its tag. MousePoint
 * then moves the ghost around and places it or cancels it.
 */
using UnityEngine;
public class ObjectCreator : MonoBehaviour
{
    public void CreateGameObject(GameObject prefab)
    {
        // Instantiates the asset found in a Resources folder under the prefab's name; the passed
        // prefab only supplies that name.
        GameObject ghost = Instantiate(Resources.Load(prefab.name) as GameObject);

        if (ghost.tag == "CreateFarm")
            GlobalVar.activeCreateBuildFarme = true;
        if (ghost.tag == "CreateTH")
            GlobalVar.activeCreateTH = true;
        if (ghost.tag == "CreateBarak")
            GlobalVar.activeCreateBarak = true;
    }

}
