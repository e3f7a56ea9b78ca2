using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public float dampTime = 0.15f;
    private Vector3 velocity = Vector3.zero;
    private Vector3 targetPosition;
    public Transform target;

    private float distance;

    private Camera cam;


    // Start is called before the first frame update
    void Start()
    {
        cam = GetComponent<Camera>();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (target)
        {
            // Uses the target's depth, so middle is the screen centre at that depth and distance
            // is the shift that centres the target.
            Vector3 point = cam.WorldToViewportPoint(target.position); 
            // Get Camera middle screen location
            Vector3 middle = cam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
            Vector3 distance = target.position - middle;
            Vector3 destination = transform.position + distance;
            // velocity must persist across frames; the catch-up takes roughly dampTime.
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }
    }
}
