// Replacement of the Standard Assets SmoothFollow camera script: the camera follows its target smoothly, staying
// above and behind it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    private float distance = 10f;
    private float height = 5f;
    private float damping = 3f;

    private void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        Vector3 wanted = new Vector3(target.position.x, target.position.y + height, target.position.z - distance);
        transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
    }
}
