/*
 * Reacts to 2D trigger contacts by destroying whatever touched this object. When the touching
 * object's name is one of crack1 to crack11, it also starts a fixed group of scene particle
 * systems tied to that name. Each group is looked up by object name with GameObject.Find on every
 * contact, so those particle objects must exist and be active. Find returns null otherwise, and
 * the GetComponent call that follows would throw. Objects with any other name are only logged and
 * destroyed.
 */
using UnityEngine;
public class CollisionScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
      {
    }
    /// <summary>
    /// Unity calls this when another 2D collider enters this object's trigger. One of the two
    /// objects needs a Rigidbody2D for the call to happen.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        Debug.Log("Trigger " + gameObject.name);
        Debug.Log("Trigger " + other.gameObject.name);
        // Destroy takes effect at the end of the current frame, so the name checks below can still
        // read other.transform.name after this call.
        Destroy(other.gameObject);
        // The chain maps each crack name to its particle numbers: crack1 plays 1 and 2, crack2
        // plays 3 to 5, and crack6 plays 10 to 12. The other names each play one or two
        // consecutive numbers, ending with crack11 on 19 and 20. Adding a crack means adding a
        // branch here plus matching particle objects in the scene.
        if (other.transform.name == "crack1")
        {
            Debug.Log("crack1*******");
            // Play is called only when the system isn't already playing, so a repeated hit on the
            // same crack while its effect runs leaves that effect as it is.
            if(!GameObject.Find("crackParticle1").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle1").GetComponent<ParticleSystem>().Play();
            if(!GameObject.Find("crackParticle2").GetComponent<ParticleSystem>().isPlaying)
           GameObject.Find("crackParticle2").GetComponent<ParticleSystem>().Play();
          
        }
        else if (other.transform.name == "crack2")
        {
            if(!GameObject.Find("crackParticle3").GetComponent<ParticleSystem>().isPlaying)
          GameObject.Find("crackParticle3").GetComponent<ParticleSystem>().Play();
            Debug.Log("crack2");
            if(!GameObject.Find("crackParticle4").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle4").GetComponent<ParticleSystem>().Play();
            if(!GameObject.Find("crackParticle5").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle5").GetComponent<ParticleSystem>().Play();

        }
        else if (other.transform.name == "crack3")
        {
            if(!GameObject.Find("crackParticle6").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle6").GetComponent<ParticleSystem>().Play();

        }
        else if (other.transform.name == "crack4")
        {
            if(!GameObject.Find("crackParticle7").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle7").GetComponent<ParticleSystem>().Play();
            if(!GameObject.Find("crackParticle8").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle8").GetComponent<ParticleSystem>().Play();

        }
        else if (other.transform.name == "crack5")
        {
            if(!GameObject.Find("crackParticle9").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle9").GetComponent<ParticleSystem>().Play();

        }
        else if (other.transform.name == "crack6")
        {
            // crack6 has the largest group, with three systems, and each is checked and started on
            // its own.
            if(!GameObject.Find("crackParticle10").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle10").GetComponent<ParticleSystem>().Play();
            if(!GameObject.Find("crackParticle11").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle11").GetComponent<ParticleSystem>().Play();
            if(!GameObject.Find("crackParticle12").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle12").GetComponent<ParticleSystem>().Play();

        }
        else if (other.transform.name == "crack7")
        {
            if(!GameObject.Find("crackParticle13").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle13").GetComponent<ParticleSystem>().Play();
            if(!GameObject.Find("crackParticle14").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle14").GetComponent<ParticleSystem>().Play();

        }
        else if (other.transform.name == "crack8")
        {
            if(!GameObject.Find("crackParticle15").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle15").GetComponent<ParticleSystem>().Play();

        }
        else if (other.transform.name == "crack9")
        {
            if(!GameObject.Find("crackParticle16").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle16").GetComponent<ParticleSystem>().Play();

        }
        else if (other.transform.name == "crack10")
        {
            if(!GameObject.Find("crackParticle17").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle17").GetComponent<ParticleSystem>().Play();
            if(!GameObject.Find("crackParticle18").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle18").GetComponent<ParticleSystem>().Play();

        }
        else if (other.transform.name == "crack11")
        {
            if(!GameObject.Find("crackParticle19").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle19").GetComponent<ParticleSystem>().Play();
            // After crack11 there is no final else, so unmatched names fall through with nothing
            // played.
            if(!GameObject.Find("crackParticle20").GetComponent<ParticleSystem>().isPlaying)
            GameObject.Find("crackParticle20").GetComponent<ParticleSystem>().Play();

        }

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
