/*
 * Lets the user drag the object with the mouse in the XY plane while keeping the grab point under
 * the pointer. It raises down, move and up events that other scripts can subscribe to.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    Vector3 screenPoint;
    Vector3 offset;

    void OnMouseDown()
    {
        // offset keeps the gap between the object and the pointer's world point, so the object
        // does not jump to center itself on the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));        
        if (ActionDownEvent != null)
            ActionDownEvent();        
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Z is pinned to 0, which keeps the object on the 2D plane at whatever depth the
        // conversion returns.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
        if (ActionMoveEvent != null)        
            ActionMoveEvent();
        
    }

    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)        
            ActionUpEvent();
        
    }
}
