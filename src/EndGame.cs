/*
 * Quits the application when Change is invoked, as from a UI event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGame : MonoBehaviour
{  
    public void Change(int scene)
    {
        Application.Quit();
    }  
}
