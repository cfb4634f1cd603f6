/*
 * Keeps a list of unit GameObjects that callers add to and remove from.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllGameItems : MonoBehaviour
{
    public List<GameObject> units;

    public void NewUnit(GameObject unit)
    {
        units.Add(unit);
    }

    public void DeleteUnit(GameObject unit)
    {
        units.Remove(unit);
    }
}
