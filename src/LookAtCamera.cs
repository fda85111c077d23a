/*
 * Turns this object toward the MainCamera-tagged object right away and then every six seconds, not
 * every frame.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{

    Transform mainCamera;

    void Start()
    {
        mainCamera = GameObject.FindWithTag("MainCamera").transform;
        InvokeRepeating("LookCamera", 0f, 6f);

    }
    void LookCamera()
    {
        transform.LookAt(mainCamera);
    }
}
