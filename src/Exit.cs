/*
 * Back loads the scene at build index 0, as from a UI button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Exit : MonoBehaviour
{
    public void Back()
    {
        SceneManager.LoadScene(0);
    }
}
