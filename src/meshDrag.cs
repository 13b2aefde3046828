using DG.Tweening;
using UnityEngine;

/// <summary>
/// Drags the flour sieve the way s2_drag moves an item. Releasing it anywhere ends the drag for
/// good and hands the sieve back to s2_Kitchen.meshOut.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class meshDrag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    void OnMouseDown()
    {
        offset = gameObject.transform.position -
                 Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,
                     screenPoint.z));
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
    }

    void OnMouseUp()
    {
        // The component and collider go and the pulse tween is killed before meshOut moves the
        // sieve away.
        Destroy(gameObject.GetComponent<meshDrag>());
        Destroy(gameObject.GetComponent<BoxCollider>());
        gameObject.transform.DOKill();
        GameObject.Find("s2_Kitchen").GetComponent<s2_Kitchen>().meshOut();
    }
}
