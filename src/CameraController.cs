/*
 * Orbits the camera around a target, with the mouse turning yaw and pitch and the scroll wheel
 * changing distance. Update reads the pause flag, accumulates angles and enables zoom directions
 * for Zoom, which applies at most one step each way per frame; LateUpdate then places the camera
 * after the target has moved.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform target;
    public Transform camTransform;
    public GameObject pauseMenu;

    private Camera cam;
    public bool isPaused;
    private bool isCameraMovement;
    const float Y_ANGLE_MIN = -70f;
    const float Y_ANGLE_MAX = 70f;
    private float distance = 2.1f;
    private float currentX = 90.0f;
    private float currentY = 20.0f;

    private bool IsZoomIn;
    private bool IsZoomOut;
    public float ZoomSpeed;

    void Start()
    {
        camTransform = transform;


    }

    private void Update()
    {
        
        isPaused = pauseMenu.GetComponent<PauseMenuController>().isPaused;

        if (!isPaused)
        {
            currentX += Input.GetAxis("Mouse X");
            currentY -= Input.GetAxis("Mouse Y");
        }

        // Pitch stays within 70 degrees either way so the camera never passes over the top.
        currentY = Mathf.Clamp(currentY, Y_ANGLE_MIN, Y_ANGLE_MAX);
        // Zoom flags are set only here and cleared only after a step: between 2 and 5 both work,
        // above 5 only in, below 2 only out. With ZoomSpeed 1, a step out from 4.9 reaches 5.1,
        // after which only zooming in is re-enabled.
        if(distance >= 2 && distance <= 5)
        {
            IsZoomOut = true;
            IsZoomIn = true;
            
        }else if(distance > 5)
        {
            IsZoomIn = true;
        }else if (distance < 2)
        {
            IsZoomOut = true;
        }
        else
        {
            Debug.Log("Erreur");
        }

        Zoom();

    }

    private void Zoom()
    {
        if (!isPaused)
        {
            if (Input.GetAxis("Mouse ScrollWheel") > 0 && IsZoomIn)
            {
                distance -= 0.2f * ZoomSpeed;
                Debug.Log(distance);
                IsZoomIn = false;
            }
            if (Input.GetAxis("Mouse ScrollWheel") < 0 && IsZoomOut)
            {
                distance += 0.2f * ZoomSpeed;
                Debug.Log(distance);
                IsZoomOut = false;
            }
        }
    }

    void LateUpdate()
    {
        if(!isPaused)
        {
            // Rotating a backward offset of length distance by pitch and yaw puts the camera on a
            // sphere around the target.
            Vector3 dir = new Vector3(0, 0, -distance);
            Quaternion rotation = Quaternion.Euler(currentY, currentX, 0);
            camTransform.position = target.position + rotation * dir;
            camTransform.LookAt(target.position);
        }


    }
}
