/*
 * Hits whatever lies ahead of the camera; an Enemy is deactivated and counted in
 * UImanager.targetacheved, while other hits change nothing.
 */
using UnityEngine;

public class RayCast : MonoBehaviour
{
    public void raycassst()
    {
        if (Physics.Raycast(transform.position, transform.forward, out RaycastHit hit) && hit.transform.gameObject.tag == "Enemy")
        {
            hit.transform.gameObject.SetActive(false);
            UImanager.targetacheved++;
        }
    }
}
