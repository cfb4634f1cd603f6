/*
 * Runs one placement loop for each building type, each gated by the active flag that ObjectCreator
 * sets in GlobalVar. The modes are separate if blocks, so more than one can run in the same frame.
 * While a mode is active, its ghost is found each frame by its Create tag and moved to the mouse
 * ray's hit on the collider named map. Placing clears the active flag, and Bilding, BuildBaraks
 * and BuildTH respond by turning the ghost into a finished building.
 */
using UnityEngine;

/// <summary>
/// Moves the active placement ghost to the mouse hit point. E places it if the spot is clear and
/// the cost is met; Q destroys it and ends placement mode.
/// </summary>
public class MousePoint : MonoBehaviour
{
    private RaycastHit hit;
    private KeyCode build = KeyCode.E;
    private KeyCode cancel = KeyCode.Q;

    private void Update()
    {
        FarmLocaton();
    }
    

    public void FarmLocaton()
    {
        if (GlobalVar.activeCreateBuildFarme)
        {
            // The ghost is looked up every frame. The result is null once the ghost is destroyed
            // or retagged, which is why the move below checks for it.
            GameObject createFarm = GameObject.FindGameObjectWithTag("CreateFarm");
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {

                // Only hits on the object named map move the ghost; pointing at any other collider
                // leaves it where it was.
                if (hit.collider.name == "map" && createFarm != null)
                {
                    createFarm.transform.position = hit.point;

                }
            }
            // GetKey is true on every frame E is held. Clearing the active flag below ends the
            // mode, so one hold places only one farm. For example, with 1000 food a placement
            // leaves 700 and raises FarmCount, which ResourceManager multiplies into income.
            if (!GlobalVar.OnTrigerUnit && Input.GetKey(build) && GlobalVar.EatCount >= 300)
            {

                // Turns on ResourceManager's farm income.
                GlobalVar.CompleteBuildFarm = true;
                GlobalVar.FarmCount += 1;
                GlobalVar.EatCount-= 300;
                GlobalVar.activeCreateBuildFarme = false;

            }
            // Q destroys the ghost and ends the mode without touching any resources.
            if(Input.GetKey(cancel))
            {
            Destroy(createFarm);
            GlobalVar.activeCreateBuildFarme = false;
            }
        }

        if (GlobalVar.activeCreateBarak)
        {
            GameObject createBarak = GameObject.FindGameObjectWithTag("CreateBarak");

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {

                if (hit.collider.name == "map" && createBarak != null)
                {
                    createBarak.transform.position = hit.point;

                }
            }
            // Uses the same flow as the farm, gated on the barracks overlap flag and the wood
            // stock.
            if (!GlobalVar.OnTrigerBarak && Input.GetKey(build) && GlobalVar.WoodCount >= 300)
            {

                GlobalVar.completeBarak = true;
                GlobalVar.WoodCount -= 250;
                GlobalVar.activeCreateBarak = false;

            }
            if (Input.GetKey(cancel))
            {
                Destroy(createBarak);
                GlobalVar.activeCreateBarak = false;

            }

        }
        if (GlobalVar.activeCreateTH)
        {
            GameObject createTH = GameObject.FindGameObjectWithTag("CreateTH");

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {

                if (hit.collider.name == "map" && createTH != null)
                {
                    createTH.transform.position = hit.point;

                }
            }
            // Uses the same flow again, gated on the town hall overlap flag and at least 300
            // stone.
            if (!GlobalVar.OnTrigerTH && Input.GetKey(build) && GlobalVar.StoneCount >= 300)
            {

                // Turns on ResourceManager's town hall income, which is scaled by the THCount
                // incremented below.
                GlobalVar.CompleteTH = true;
                GlobalVar.StoneCount -= 300;
                GlobalVar.activeCreateTH = false;
                GlobalVar.THCount += 1;
            }
            if (Input.GetKey(cancel))
            {
                Destroy(createTH);
                GlobalVar.activeCreateTH = false;

            }

        }


    }
}
