/*
 * Each frame, nudges the object toward the mouse while keeping it at most 0.1 units from where it
 * started.
 */
using UnityEngine;

public class Eye : MonoBehaviour
{
    public Vector3 lensOriginalPlace;
   
    void Start()
    {
        lensOriginalPlace = transform.localPosition;
       
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePosition.z = 0;
        Vector3 pos = (mousePosition - gameObject.transform.localPosition) * 1f;
        // For example, a mouse at (3,4) with the local position at the origin gives (3,4), which
        // is clamped to (0.06,0.08).
        pos = Vector3.ClampMagnitude(pos, .1f);
        gameObject.transform.localPosition = lensOriginalPlace + pos;

        



    }
}
