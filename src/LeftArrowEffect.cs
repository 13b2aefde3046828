using UnityEngine;

public class LeftArrowEffect : MonoBehaviour
{

    void Start()
    {
        // Left-pointing twin of DownArrowEffect: bounces 0.2 world units to the left and back every
        // half second forever, from the first frame it is enabled; z is forced to 0.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x - 0.2f, gameObject.transform.position.y, 0), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f, "loopType", iTween.LoopType.pingPong));

    }
}
