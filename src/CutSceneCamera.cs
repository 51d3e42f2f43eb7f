using UnityEngine;

/// <summary>
/// On the main camera: while enabled, the camera looks at its target.
/// </summary>
public class CutSceneCamera : MonoBehaviour
{
    public Transform target;

    void LateUpdate()
    {
        if (target != null)
        {
            transform.LookAt(target);
        }
    }
}
