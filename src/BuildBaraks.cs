/*
 * Gives a barracks ghost its placement feedback: Ghost when it is clear and GhostFalse while its
 * trigger overlaps something. Overlaps are published through GlobalVar.OnTrigerBarak, which
 * MousePoint reads before it allows placement.
 */
using UnityEngine;

public class BuildBaraks : MonoBehaviour
{
    public Material Ghost;
    public Material GhostFalse;
    public Material Normal;

    private string tagCreateBarak = "CreateBarak";
    private string tagCompliteBarak = "CompleteBarak";

    private void Update()
    {
        CreaateBarak();
    }

    public void CreaateBarak()
    {

        if (gameObject.tag == tagCreateBarak && !GlobalVar.OnTrigerBarak)
        {
            gameObject.GetComponent<MeshRenderer>().material = Ghost;
        }
        if (gameObject.tag == tagCreateBarak && GlobalVar.OnTrigerBarak)
        {
            gameObject.GetComponent<MeshRenderer>().material = GhostFalse;
        }
        // When barracks placement mode ends, either by placement or by Q, this check overrides the
        // ghost materials. The object gets the Normal material and the CompleteBarak tag, so it is
        // no longer found as the ghost.
        if (GlobalVar.activeCreateBarak == false)
        {
            gameObject.GetComponent<MeshRenderer>().material = Normal;

            gameObject.tag = tagCompliteBarak;

        }
    }

    private void OnTriggerEnter()
    {
        GlobalVar.OnTrigerBarak = true;
    }
    private void OnTriggerExit()
    {
        GlobalVar.OnTrigerBarak = false;
    }
}
