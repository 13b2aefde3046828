/*
 * Turns the object around its Z axis to follow the pointer's angle around the object's screen
 * position. It raises down, move and up events for listeners.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class DragRotation : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    Vector3 screenPoint;
    Vector3 offset;
    public float rotationSpeed = 1;
    private float baseAngle;
    int flag1;
    int flag2;
    Vector3 vpos;
    int flagb;
    public Vector3 oldEulerAngles;
    float previous;
    /// <summary>
    /// count is static, so every DragRotation instance adds to the same total, one for each
    /// accepted rotation step.
    /// </summary>
    public static int count;
    Vector3 screenPos;
    float angleOffset;
    // Use this for initialization
    void Start()
    {


    }

    void OnMouseDown()
    {
        Vector3 v3 = Camera.main.WorldToScreenPoint(transform.position);
        v3 = Input.mousePosition - v3;
        // baseAngle is the pointer's angle minus the object's current facing, so the drag starts
        // from where the object already points. For example, a pointer at 90 degrees with facing
        // 30 gives 60.
        baseAngle = Mathf.Atan2(v3.y, v3.x) * Mathf.Rad2Deg;
        baseAngle -= Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;

        if (ActionDownEvent != null)
            ActionDownEvent();

    }
    void OnMouseDrag()
    {
        Vector3 v3 = Camera.main.WorldToScreenPoint(transform.position);
        v3 = Input.mousePosition - v3;

        float angle = Mathf.Atan2(v3.y, v3.x) * Mathf.Rad2Deg - baseAngle;
        // Only a positive DeltaAngle is applied, so the object turns only toward a larger Z angle.
        // With baseAngle 60, a pointer at 100 gives angle 40; DeltaAngle from 30 is 10, so the
        // rotation is set. Dragging the other way leaves the rotation unchanged.
        float angle1 = Mathf.DeltaAngle(transform.rotation.eulerAngles.z, angle);

        if (angle1 > 0f)
        {
            count++;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            print(count);
        }
        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }
    void OnMouseUp()
    {
        Cursor.visible = true;
        // Ending the drag stops the audio on the object named WallSound, which must be present in
        // the scene.
        GameObject.Find("WallSound").GetComponent<AudioSource>().Stop();
        if (ActionUpEvent != null)
            ActionUpEvent();
    }

}
