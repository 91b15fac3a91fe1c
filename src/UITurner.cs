/*
 * Keeps this object facing the same way as the main camera by copying the camera's rotation every
 * frame.
 */
using UnityEngine;

public class UITurner : MonoBehaviour
{
    Transform tform;

    void Awake()
    {
        tform = transform;
    }

    void Update()
    {
        tform.rotation = Camera.main.transform.rotation;
    }
}
