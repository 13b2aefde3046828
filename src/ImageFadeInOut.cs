using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ImageFadeInOut : MonoBehaviour
{
    public tk2dSprite img;
    // Start is called before the first frame update
    public void Start()
    {
        StartCoroutine(FadeImage(false));
    }

    /// <summary>
    /// Alpha moves by the frame time, so a full fade takes about one second at any frame rate.
    /// </summary>
    IEnumerator FadeImage(bool fadeAway)
    {
        // fade from opaque to transparent
        if (fadeAway)
        {
           
            // Stops once alpha passes below 0, so it may end at a small positive value instead of
            // exactly 0.
            for (float i = 1; i >= 0; i -= Time.deltaTime)
            {
                // set color with i as alpha
                img.color = new Color(1, 1, 1, i);
                yield return null;
            }

        }
        else
        {
            // fade from transparent to opaque
            for (float i = 0; i <= 1; i += Time.deltaTime)
            {
                // set color with i as alpha
                img.color = new Color(1, 1, 1, i);
                yield return null;
            }
        }

       
        
    }
}
