/*
 * Orbits the camera around target at distance, slowly turning by itself until a touch takes over.
 * One-finger drags change yaw x and pitch y, and two-finger pinches change distance within
 * minDistance and maxDistance. Each of these marks manual control, which lasts about delay seconds
 * before auto-rotation resumes. Every frame the camera is placed distance units back along its
 * rotation from the target.
 */
using UnityEngine;

public class MouseOrbitImproved : MonoBehaviour {

    public bool useTouch;

    public Transform target;
    public float distance = 1.5f;
    public int cameraSpeed = 5;

    public float xSpeed = 175.0f;
    public float ySpeed = 75.0f;

    public int yMinLimit = 10;
    public int yMaxLimit = 80;

    public float minDistance = .5f;
    public float maxDistance = 1.5f;

    public float pinchSpeed;
    private float lastDist;
    private float curDist;

    public int yStart;

    /// <summary>
    /// Yaw and pitch in degrees, seeded from the current rotation in Start.
    /// </summary>
    private float x = 0.0f;
    private float y = 0.0f;

    private Touch touch;
    private bool isManualRotate;
    /// <summary>
    /// Manual control ends once startTime has been advanced past endTime by frame time, about this
    /// many seconds after the last touch.
    /// </summary>
    private float delay = 5f; //seconds delay to aoto rotate camera
    private float startTime;
    private float endTime;

    // Use this for initialization
    private void Start()
    {
        var angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;


        // Make the rigid body not change rotation
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }


    // Update is called once per frame
    private void Update()
    {
        // Nothing moves without a target and a Camera on this object.
        if (target && GetComponent<Camera>())
        {


            // Auto-rotation adds a fixed step per frame: with xSpeed 175, 0.35 degrees each frame.
            if (!isManualRotate)
            {
                //Auto rotate
                x += xSpeed * 0.002f;
            }
            else
            {
                //Time to start autorotate
                startTime += Time.deltaTime;
                if (startTime > endTime)
                {
                    isManualRotate = false;
                }
            }

            if (Input.touchCount == 1)
            {
                //Rotate manually

                if (Input.GetTouch(0).phase == TouchPhase.Moved && useTouch)
                {
                    touch = Input.GetTouch(0);
                    x += touch.deltaPosition.x * xSpeed * 0.02f;
                    // Dragging up lowers y, which tilts the camera down.
                    y -= touch.deltaPosition.y * ySpeed * 0.02f;

                    ManualRotate();
                }

            }
            
            if (Input.touchCount > 1)
            {

                if ((Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved) && useTouch)
                {
                    Touch touchZero = Input.GetTouch(0);
                    Touch touchOne = Input.GetTouch(1);
                    curDist = Vector2.Distance(touchZero.position, touchOne.position);
                    // lastDist starts at 0, so the first pinch frame counts as spreading;
                    // spreading fingers increases distance, moving the camera away.
                    if ((curDist - lastDist) > 0)
                    {
                        // The step is the distance between the two touches' frame movements,
                        // scaled by pinchSpeed / 10.
                        distance += Vector2.Distance(touchZero.deltaPosition, touchOne.deltaPosition) * pinchSpeed / 10;
                    }
                    else
                    {
                        distance -= Vector2.Distance(touchZero.deltaPosition, touchOne.deltaPosition) * pinchSpeed / 10;
                    }
                    distance = Mathf.Clamp(distance, minDistance, maxDistance);
                    lastDist = curDist;

                    ManualRotate();

                }
            }


            // Only pitch is limited; yaw grows freely.
            y = ClampAngle(y, yMinLimit, yMaxLimit);

            Quaternion rotation = Quaternion.Euler(y, x, 0);
            // The camera sits distance units behind the target along its own view, so it always
            // looks at the target.
            Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;

            transform.rotation = rotation;
            transform.position = position;
        }
    }

    private void ManualRotate()
    {
        isManualRotate = true;
        // Each touch frame pushes the return to auto-rotation delay seconds into the future.
        startTime = Time.timeSinceLevelLoad;
        endTime = Time.timeSinceLevelLoad + delay;
    }

    private static float ClampAngle(float angle, float min, float max)
    {
        // A single wrap, e.g. -370 becomes -10, which the clamp then raises to 10 with the default
        // limits.
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
