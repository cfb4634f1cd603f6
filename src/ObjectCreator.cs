using UnityEngine;
public class ObjectCreator : MonoBehaviour
{
    public void CreateGameObject(GameObject GameObject)
    {
        // Spawns a copy from Resources by the given object's name, so a prefab with that name must
        // be in a Resources folder.
        GameObject GameObject1 = (GameObject)Instantiate(Resources.Load(GameObject.name) as GameObject);

        // The copy's tag picks which placement mode starts.
        if (GameObject1.tag == "CreateFarm")
            GlobalVar.activeCreateBuildFarme = true;
        if (GameObject1.tag == "CreateTH")
            GlobalVar.activeCreateTH = true;
        if (GameObject1.tag == "CreateBarak")
            GlobalVar.activeCreateBarak = true;
    }

}
