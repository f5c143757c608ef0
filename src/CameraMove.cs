/*
 * Glides this object toward the target plus an offset every frame.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    [SerializeField]
    private Transform Target;
    [SerializeField]
    private Vector3 Offset;

    public float Smoothing;

    // Update is called once per frame
    void Update()
    {
        // Smoothing is a per-frame step distance, so speed follows frame rate.
        transform.position = Vector3.MoveTowards(transform.position, Target.position + Offset, Smoothing);
    }
}
