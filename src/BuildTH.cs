/*
 * Handles the town hall ghost's look during placement: Ghost when it is clear, GhostFalse while it
 * overlaps another collider, and Normal with the CompleteTH tag once GlobalVar.activeCreateTH is
 * off.
 */
using UnityEngine;

public class BuildTH : MonoBehaviour
{
    public Material Ghost;
    public Material GhostFalse;
    public Material Normal;

    private string tagCreateTH = "CreateTH";
    private string tagCompliteTH = "CompleteTH";

    private void Update()
    {
        CreaateTH();
    }

    public void CreaateTH()
    {

        if (gameObject.tag == tagCreateTH && !GlobalVar.OnTrigerTH)
        {
            gameObject.GetComponent<MeshRenderer>().material = Ghost;
        }
        if (gameObject.tag == tagCreateTH && GlobalVar.OnTrigerTH)
        {
            gameObject.GetComponent<MeshRenderer>().material = GhostFalse;
        }
        if (GlobalVar.activeCreateTH == false)
        {
            gameObject.GetComponent<MeshRenderer>().material = Normal;

            gameObject.tag = tagCompliteTH;

        }
    }

    /// <summary>
    /// Enter and exit set the one shared OnTrigerTH flag, which MousePoint checks before it lets E
    /// place the town hall.
    /// </summary>
    private void OnTriggerEnter()
    {
        GlobalVar.OnTrigerTH = true;
    }
    private void OnTriggerExit()
    {
        GlobalVar.OnTrigerTH = false;
    }
}
