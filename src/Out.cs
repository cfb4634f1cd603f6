/*
 * PageButtonUP quits the application, which has no effect in the Unity editor.
 */
using UnityEngine;

public class Out : MonoBehaviour
{
    public void PageButtonUP()
    {
        Application.Quit();
    }
}
