/*
 * Loads the scene whose build index is passed in, as from a UI button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneScript : MonoBehaviour
{
    public void SceneTransition(int scene)
    {
        SceneManager.LoadScene(scene);
    }
    
}
