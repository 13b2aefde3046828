using UnityEngine;

/// <summary>
/// Shows the ad image it sits on. The ad service behind the image is not part of the game.
/// </summary>
public class ShowImage : MonoBehaviour
{
    public void showimage()
    {
        gameObject.SetActive(true);
    }
}
