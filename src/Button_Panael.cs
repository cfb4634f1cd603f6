/*
 * Flips the active state of the GameObject passed in, as from a UI button.
 */
using UnityEngine;

public class Button_Panael : MonoBehaviour
{
    public GameObject panel;
    public void TogglePanel(GameObject panel) 
    { 
        panel.SetActive(!panel.activeSelf);
    }
}
