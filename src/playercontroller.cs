/*
 * Fire plays the AudioSource that must sit on the same GameObject.
 */
using UnityEngine;

public class playercontroller : MonoBehaviour
{
    public void Fire()
    {
        GetComponent<AudioSource>().Play();
    }
}
