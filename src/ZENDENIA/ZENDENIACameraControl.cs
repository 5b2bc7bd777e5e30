using DG.Tweening;
using UnityEngine;

/// <summary>
/// Camera that orbits a target, follows an eye in first person, and stays inside bounds.
/// </summary>
public class ZENDENIACameraControl : MonoBehaviour
{
    public Transform target;
    public Bounds bounds;
    public float rotateSpeed;
    public float minDistance;
    public float maxDistance;
    public float zoomSpeed;
    public bool isAutoRotate;

    private Vector3 startPosition;
    private Vector3 startAngles;
    private GameObject eye;

    /// <summary>
    /// Adds the control to the camera, whose pose now becomes the start pose.
    /// </summary>
    public static ZENDENIACameraControl Create(Camera camera, Transform target, Bounds bounds, float rotateSpeed, float minDistance, float maxDistance, float zoomSpeed)
    {
        var control = camera.gameObject.AddComponent<ZENDENIACameraControl>();
        control.target = target;
        control.bounds = bounds;
        control.rotateSpeed = rotateSpeed;
        control.minDistance = minDistance;
        control.maxDistance = maxDistance;
        control.zoomSpeed = zoomSpeed;
        control.startPosition = camera.transform.position;
        control.startAngles = camera.transform.eulerAngles;
        return control;
    }

    void Update()
    {
        if (isAutoRotate)
        {
            transform.RotateAround(target.position, new Vector3(0, 1, 0), rotateSpeed * Time.deltaTime);
        }
    }

    void LateUpdate()
    {
        if (eye)
        {
            transform.position = eye.transform.position;
            transform.eulerAngles = eye.transform.eulerAngles;
        }
        transform.position = bounds.ClosestPoint(transform.position);
    }

    /// <summary>
    /// From now on the camera takes the eye's position and rotation.
    /// </summary>
    public void setFirstPerson(GameObject eye)
    {
        this.eye = eye;
    }

    /// <summary>
    /// Leaves first person and goes back to the start pose, over one second when animated.
    /// </summary>
    public void revert(bool animated)
    {
        eye = null;
        if (animated)
        {
            transform.DOMove(startPosition, 1f);
            transform.DORotate(startAngles, 1f);
        }
        else
        {
            transform.position = startPosition;
            transform.eulerAngles = startAngles;
        }
    }
}
