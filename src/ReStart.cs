/*
 * Reloads the scene at build index 0 when this object's collider is clicked and the click is
 * released over it.
 */
using UnityEngine;

public class ReStart : MonoBehaviour
{
    void OnMouseUpAsButton()
    {
        Application.LoadLevel(0);
    }
}
