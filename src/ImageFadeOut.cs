/*
 * Fades the sprite from transparent to opaque once, when the object starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ImageFadeOut : MonoBehaviour
{
    public tk2dSprite img;
    
   

    private void Start()
    {
        StartCoroutine(FadeImage(true));
    }

    /// <summary>
    /// Passing false skips the loop, so the coroutine ends at once with no change.
    /// </summary>
    IEnumerator FadeImage(bool fadeIn)
    {
        // fade from transparent to opaque
        if (fadeIn)
        {
          

            // Alpha rises by the frame time each frame, so the fade lasts about one second. RGB is
            // set to white, which replaces any tint on the sprite.
            for (float i = 0; i <= 1; i += Time.deltaTime)
            {
                // set color with i as alpha
                img.color = new Color(1, 1, 1, i);
                yield return null;
            }
            
        }
        
    }
}
