/*
 * Colours a farm ghost by whether placement is allowed and turns it into a finished farm when
 * placement ends. While it is tagged CreateFarm, it uses Ghost when it is clear and GhostFalse
 * when it overlaps something. It reports overlaps through the shared GlobalVar.OnTrigerUnit flag,
 * which MousePoint checks before it places a farm.
 */
using UnityEngine;

public class Bilding : MonoBehaviour
{

    public Material Ghost;
    public Material GhostFalse;
    public Material Normal;

    private string tagCreateFarm = "CreateFarm";
    private string tagCompliteFarm = "CompleteFarm";

    private void Update()
    {
        CreaateFarm();
    }

    public void CreaateFarm()
    {

        if (gameObject.tag == tagCreateFarm && !GlobalVar.OnTrigerUnit)
        {
            gameObject.GetComponent<MeshRenderer>().material = Ghost;
        }
        if(gameObject.tag == tagCreateFarm && GlobalVar.OnTrigerUnit)
        {
            gameObject.GetComponent<MeshRenderer>().material = GhostFalse;
        }
        // This check runs last, so it overrides the ghost materials. Once placement mode is off,
        // the object turns Normal and is retagged CompleteFarm, so MousePoint's tag search no
        // longer finds it.
        if(GlobalVar.activeCreateBuildFarme == false)
        {
            gameObject.GetComponent<MeshRenderer>().material = Normal;

            gameObject.tag = tagCompliteFarm;

        }
        }

    private void OnTriggerEnter()
    {
        GlobalVar.OnTrigerUnit = true;
    }
    private void OnTriggerExit()
    {
        GlobalVar.OnTrigerUnit = false;
    }
}
