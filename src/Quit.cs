/*
 * Quits the application when this object's collider is clicked and the click is released over it.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{
    void OnMouseUpAsButton()
    {
        Application.Quit();
    }
}
