/*
 * When the object named Pointer enters a collider tagged colliders, the matching face sprite is
 * shown on the object named expression.
 */
using System.Collections.Generic;
using UnityEngine;
public class ExpressionCol : MonoBehaviour
{

    public List<GameObject> moods;
    public List<Sprite> expressions;
  
    
   
   
   

   
    // Start is called before the first frame update
    void Start()
    {
     
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (gameObject.transform.name == "Pointer")
        {
            if (other.transform.tag == "colliders")
            {
                // The lookup pairs s1_Mood.instance's two lists by index: the shown sprite is the
                // one at the index where the hit object sits in moods. Both lists must stay
                // aligned, and expressions must be at least as long as moods.
                for (int i = 0; i < s1_Mood.instance.moods.Count; i++)
                {
                    if (s1_Mood.instance.moods[i] == other.gameObject)
                    {

                        GameObject.Find("expression").GetComponent<SpriteRenderer>().sprite = s1_Mood.instance.expressions[i];


                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
