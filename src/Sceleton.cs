/*
 * Holds a target Transform reference; Start and Update are empty.
 */
using UnityEngine;

public class Sceleton : MonoBehaviour
{
    

    public Transform target;

    void Start()
    {

    }

    
    void Update()
    {

    }
}
