/*
 * Lets the player drag a sprite with the mouse and, depending on
 * GameManager.Instance.foodSelectionCount (1 to 4) and the object's tag or name, either drops it
 * into place or sends it back to where it started. Start saves the resting position and sorting
 * order. OnMouseDown lifts the sprite to sorting order 60 and shows hint arrows or a
 * half-transparent target. OnMouseDrag moves it each frame and tests a fixed world-space
 * rectangle, or closeness to a same-named "a" target through place_sprites; on a hit it removes
 * its own drag component and collider, plays effects and hands the object to an s2_Kitchen method.
 * OnMouseUp undoes the hints and restores the saved position and order.
 */
using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Mouse events only reach this component through a collider, so the BoxCollider is required. The
/// code also reads a SpriteRenderer that is not required here, so the object must have one.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class s2_drag : MonoBehaviour
{
    /// <summary>
    /// Nothing in this class assigns screenPoint, so its z stays 0 and that depth is what every
    /// ScreenToWorldPoint call below receives.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at the moment of grabbing, kept so the
    /// sprite does not jump to centre on the pointer.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Subscribers are notified at the very end of the matching mouse handler, after all of this
    /// class's own placement, hint and reset work for that event has run.
    /// </summary>
    public event Action ActionDownEvent, ActionMoveEvent, ActionUpEvent;
    /// <summary>
    /// Resting position that OnMouseUp snaps back to. It is public, so outside code can change
    /// where a failed drop returns.
    /// </summary>
    public Vector3 pos;
    /// <summary>
    /// Sorting order to restore on release, since OnMouseDown raises it to 60 while dragging.
    /// </summary>
    public int sort_ord;
    /// <summary>
    /// Set to true in Start and cleared after the first flower burst and cheer sound in
    /// place_sprites, so those play at most once for this component.
    /// </summary>
    bool checkParticles;
    
    /// <summary>
    /// Captures the position and sorting order before any drag changes them. Dragging before Start
    /// has run would later restore to the default zero position.
    /// </summary>
    private void Start()
    {
        pos = gameObject.transform.position;
        sort_ord = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
        checkParticles = true;
    }

    /// <summary>
    /// Drops first_object onto second_object when it lies strictly within 1 world unit of it on
    /// both x and y. Both objects are found by name on every check, so the names must be unique in
    /// the scene, and a missing one raises a NullReferenceException. On a hit the drag component
    /// and collider are destroyed, which ends all further dragging of this object, and the
    /// foodSelectionCount branch decides which target sprite fades and which s2_Kitchen step runs
    /// next.
    /// </summary>
    void place_sprites(string first_object, string second_object)
    {
        // Open square test. With the target at (0, 0), a first object at (0.9, -0.5) passes, but
        // one at (1.0, 0) fails because each comparison is strict.
        if (GameObject.Find(first_object).transform.position.x > GameObject.Find(second_object).transform.position.x - 1f &&
            GameObject.Find(first_object).transform.position.y > GameObject.Find(second_object).transform.position.y - 1f &&
            GameObject.Find(first_object).transform.position.x < GameObject.Find(second_object).transform.position.x + 1f &&
            GameObject.Find(first_object).transform.position.y < GameObject.Find(second_object).transform.position.y + 1f)
        {
            // Destroy takes effect at the end of the frame, so the rest of this method and
            // OnMouseDrag still run. After that no OnMouseUp arrives, so the object stays where it
            // was dropped instead of returning to pos.
            Destroy(GameObject.Find(first_object).GetComponent<s2_drag>());
            Destroy(GameObject.Find(first_object).GetComponent<BoxCollider>());
            // Stops any DOTween animations on the transform so they cannot move it away from the
            // drop spot.
            GameObject.Find(first_object).transform.DOKill();
            if (GameManager.Instance.foodSelectionCount == 1)
            {
                // Hides the dragged sprite at once, while the target fades out over one second and
                // its Animator is stopped.
                GameObject.Find(first_object).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find(second_object).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 0), 1);
                GameObject.Find(second_object).GetComponent<Animator>().enabled = false;
                if (checkParticles == true)
                {
                    GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                    checkParticles = false;
                }

                // Hands control back to the kitchen scene, then hides the arrow hint that
                // OnMouseDown showed for this step.
                GameObject.Find("s2_Kitchen").GetComponent<s2_Kitchen>().showFilledGlass();
                GameObject.Find("arrwIndi2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

            }

            if (GameManager.Instance.foodSelectionCount == 4)
            {
                // In this step the target stays as it is and only its first child fades in to full
                // opacity over one second.
                GameObject.Find(first_object).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find(second_object).transform.GetChild(0).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 1);
                if (checkParticles == true)
                {
                    GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                    checkParticles = false;

                }
                // Clears the hint that OnMouseDown turned on when the tray was grabbed.
                GameObject.Find("arrwIndi4").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("s2_Kitchen").GetComponent<s2_Kitchen>().showTray();
            }
            if (GameManager.Instance.foodSelectionCount == 3)
            {
                // Both the target and its first child fade in, so the target must have at least
                // one child.
                GameObject.Find(first_object).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find(second_object).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 1);
                GameObject.Find(second_object).transform.GetChild(0).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 1);
                if (checkParticles == true)
                {
                    GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                    checkParticles = false; 

                }
                GameObject.Find("arrwIndi").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("s2_Kitchen").GetComponent<s2_Kitchen>().parfraitItems();
            }
            // The same drop flow as the other steps, but only the target sprite fades in and the
            // next stage is the donut step.
            if (GameManager.Instance.foodSelectionCount == 2)
            {

                GameObject.Find(first_object).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find(second_object).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 1);
                if (checkParticles == true)
                {
                    GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                    checkParticles = false;
                }
                GameObject.Find("arrwIndi3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("s2_Kitchen").GetComponent<s2_Kitchen>().donutItems();

            }
        }
    }

    /// <summary>
    /// Records the grab offset, plays a sound, and prepares the visuals for whichever kind of
    /// object was picked up. Several branches below can apply to the same object, for example one
    /// with the "ings" tag that also has one of the listed names.
    /// </summary>
    void OnMouseDown()
    {
        // Example: object at (1, 2) and cursor at world point (1.5, 2.5) give an offset of (-0.5,
        // -0.5), which keeps the grab point fixed under the cursor.
        offset = gameObject.transform.position -
                 Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,
                     screenPoint.z));
        SoundManager.instance.PlayEffect(SoundManager.instance.cabinetDoor);
        if (gameObject.transform.tag == "ings")
        {
            // Pauses the object's idle tweens while it is held; OnMouseUp restarts them from the
            // beginning with DORestart.
            gameObject.transform.DOPause();
            // Sorting order 60 draws the held sprite above the scene; OnMouseUp puts back
            // sort_ord.
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            if (GameManager.Instance.foodSelectionCount == 1)
            {
                GameObject.Find("arrw").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                GameObject.Find("arrw").GetComponent<Animator>().enabled = true;
                // Tilts the "cap" object to 70 degrees as a cue; OnMouseUp sets it back to 0.
                GameObject.Find("cap").transform.localRotation = Quaternion.Euler(0f,0f,70f);
            }
            
            // No foodSelectionCount 2 branch exists for "ings" here, so grabbing one in that step
            // shows no arrow.
            if (GameManager.Instance.foodSelectionCount == 4)
            {
                GameObject.Find("arrw_2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                GameObject.Find("arrw_2").GetComponent<Animator>().enabled = true;
            }
            
            if (GameManager.Instance.foodSelectionCount == 3)
            {

                if (gameObject.transform.name == "ing4")
                {
                    // Children of ing4 and ing3 are lifted above the parent's 60 so they keep
                    // drawing on top of it. OnMouseUp resets them to fixed values of 15, 16 and
                    // 18, not to their earlier orders.
                    gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 62;
                    gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 65;
                }

                if (gameObject.transform.name == "ing3")
                {
                    gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 62;
                }

                GameObject.Find("arrw_2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                GameObject.Find("arrw_2").GetComponent<Animator>().enabled = true;
            }
        }


        if (gameObject.transform.name == "emptyglass")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            // By naming convention each draggable has a drop target with the same name plus "a"
            // (emptyglass becomes emptyglassa). The target is found by name, so a missing target
            // throws.
            string t = gameObject.transform.name + "a";
            GameObject.Find(t).GetComponent<Animator>().enabled = true;
            GameObject.Find("arrwIndi2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

        if (gameObject.transform.name == "tray")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            string t = gameObject.transform.name + "a";
            // Shows the tray's drop target at half opacity as a placement guide; OnMouseUp hides
            // it again.
            GameObject.Find(t).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, .5f);
            GameObject.Find("arrwIndi4").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

        if (gameObject.transform.name == "traya")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            // Child indices 0, 5 and 6 are fixed positions in the tray's hierarchy. cakeCheck
            // decides whether child 5 or child 6 is raised, matching the two drop branches in
            // OnMouseDrag.
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 65;
            if (GameManager.Instance.cakeCheck)
            {
                gameObject.transform.GetChild(5).GetComponent<SpriteRenderer>().sortingOrder = 62;
                GameObject.Find("arrw_2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            }
            else
            {
                GameObject.Find("arrwIndi5").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                gameObject.transform.GetChild(6).GetComponent<SpriteRenderer>().sortingOrder = 62;

            }
        }

        if (gameObject.transform.name == "glass")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            string t = gameObject.transform.name + "a";
            GameObject.Find(t).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, .5f);
            GameObject.Find("arrwIndi").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

        if (gameObject.transform.name == "plate")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            string t = gameObject.transform.name + "a";
            GameObject.Find(t).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, .5f);
            GameObject.Find("arrwIndi3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
          
        }

        // Raised after the visual setup for every grab, whether or not any of the branches above
        // matched.
        ActionDownEvent?.Invoke();
    }

    /// <summary>
    /// Moves the object under the cursor every frame and then checks whether the current step's
    /// drop condition is met. The check runs during the drag, not on release, so a drop happens as
    /// soon as the sprite enters the zone.
    /// </summary>
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y,
            screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // z is forced to 0, so the sprite stays on the scene plane whatever depth
        // ScreenToWorldPoint returns.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
        if (gameObject.transform.tag == "ings")
        {
            //WORKPLATE - 1
            if (GameManager.Instance.foodSelectionCount == 1)
            {
                // Drop zone for step 1 is the open rectangle x in (-0.17, 0.97), y in (-0.15,
                // 0.74). For example, (0.5, 0.3) passes and (1.0, 0.3) does not.
                if (gameObject.transform.position.x > -.17f && gameObject.transform.position.y > -.15f &&
                    gameObject.transform.position.x < .97f && gameObject.transform.position.y < .74f)
                {
                    Destroy(gameObject.GetComponent<s2_drag>());
                    Destroy(gameObject.GetComponent<BoxCollider>());
                    gameObject.transform.DOKill();
                    gameObject.GetComponent<SpriteRenderer>().sortingOrder =20;
                    GameObject.Find("arrw").GetComponent<Animator>().enabled = false;
                    // localPosition is relative to the parent, so this spot depends on where the
                    // ingredient sits in the hierarchy.
                    gameObject.transform.localPosition = new Vector3(1.11f,1.13f);
                    gameObject.transform.localScale = new Vector3(1f,1f,1f);
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
                    GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("arrw").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("s2_Kitchen").GetComponent<s2_Kitchen>().removeItem(this.gameObject);
                }
            }
            //CAKE PAN
            if (GameManager.Instance.foodSelectionCount == 4)
            {
               
                // Steps 4, 3 and 2 all use the same rectangle, x in (-0.13, 1.44) and y in (-1.28,
                // 0.09); only the s2_Kitchen method called afterwards differs.
                if (gameObject.transform.position.x > -.13f && gameObject.transform.position.y > -1.28f &&
                    gameObject.transform.position.x < 1.44f && gameObject.transform.position.y < .09f)
                {
                    Destroy(gameObject.GetComponent<s2_drag>());
                    Destroy(gameObject.GetComponent<BoxCollider>());
                    gameObject.transform.DOKill();
                    GameObject.Find("arrw_2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("arrw_2").GetComponent<Animator>().enabled = false;
                    gameObject.transform.localScale = new Vector3(1f,1f,1f);
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
                    GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
                    // Hides "arrw" even though OnMouseDown showed "arrw_2" in this step; it only
                    // sets alpha and has no effect if "arrw" is already hidden.
                    GameObject.Find("arrw").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("s2_Kitchen").GetComponent<s2_Kitchen>().cakeItems(this.gameObject);
                }
            }
            if (GameManager.Instance.foodSelectionCount == 3)
            {
               
                if (gameObject.transform.position.x > -.13f && gameObject.transform.position.y > -1.28f &&
                    gameObject.transform.position.x < 1.44f && gameObject.transform.position.y < .09f)
                {
                    Destroy(gameObject.GetComponent<s2_drag>());
                    Destroy(gameObject.GetComponent<BoxCollider>());
                    gameObject.transform.DOKill();
                    GameObject.Find("arrw_2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("arrw_2").GetComponent<Animator>().enabled = false;
                    gameObject.transform.localScale = new Vector3(1f,1f,1f);
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
                    GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("arrw").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("s2_Kitchen").GetComponent<s2_Kitchen>().parfratIngs(this.gameObject);
                }
            }

            if (GameManager.Instance.foodSelectionCount == 2)
            {
                  
                if (gameObject.transform.position.x > -.13f && gameObject.transform.position.y > -1.28f &&
                    gameObject.transform.position.x < 1.44f && gameObject.transform.position.y < .09f)
                {
                    Destroy(gameObject.GetComponent<s2_drag>());
                    Destroy(gameObject.GetComponent<BoxCollider>());
                    gameObject.transform.DOKill();
                    GameObject.Find("arrw_2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("arrw_2").GetComponent<Animator>().enabled = false;
                    gameObject.transform.localScale = new Vector3(1f,1f,1f);
                    // Reparents the ingredient to the plate's target "platea" so it then moves
                    // with it. The local position below is measured from that new parent.
                    gameObject.transform.parent = GameObject.Find("platea").transform;
                    gameObject.transform.localPosition = new Vector3(0f,.42f);
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
                    GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("arrw").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("s2_Kitchen").GetComponent<s2_Kitchen>().donutIngs(this.gameObject);
                }
            }
        }

        if (gameObject.transform.name == "emptyglass")
        {
           // Each named container is tested against its "a" counterpart on every drag frame.
           // place_sprites destroys this component on success, so this stops once the drop
           // happens.
           place_sprites("emptyglass", "emptyglassa");
        }

        if (gameObject.transform.name == "tray")
        {
            place_sprites("tray", "traya");
        }

        if (gameObject.transform.name == "glass")
        {
            place_sprites("glass", "glassa");
        }

        if (gameObject.transform.name == "plate")
        {
            place_sprites("plate", "platea");
        }

        // The tray's target depends on cakeCheck. True uses the zone x in (2.16, 3.99), y in
        // (-1.44, 0.12); false uses x in (0.03, 1.27), y in (-1.3, -0.26).
        if (gameObject.transform.name == "traya")
        {
            if(GameManager.Instance.cakeCheck){
                if (gameObject.transform.position.x > 2.16f && gameObject.transform.position.y > -1.44f &&
                    gameObject.transform.position.x < 3.99f && gameObject.transform.position.y < .12f){
                    // Writes "a" to the Unity console when this drop succeeds.
                    print("a");
                    Destroy(gameObject.GetComponent<s2_drag>());
                    Destroy(gameObject.GetComponent<BoxCollider>());
                    gameObject.transform.DOKill();
                    gameObject.GetComponent<SpriteRenderer>().sortingOrder = 27;
                    // Sets fixed post-drop layering: the tray at 27, its visible content child
                    // between 28 and 34, so it draws in with the scene around the drop spot.
                    gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 34;
                    gameObject.transform.GetChild(5).GetComponent<SpriteRenderer>().sortingOrder = 28;
                    GameObject.Find("arrw_2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("arrw_2").GetComponent<Animator>().enabled = false;
                    gameObject.transform.localPosition = new Vector3(3.05f,-.68f);
                    gameObject.transform.localScale = new Vector3(1f,1f,1f);
                    GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
                    GameObject.Find("s2_Kitchen").GetComponent<s2_Kitchen>().cakeTray(this.gameObject);
                    // Cleared after cakeTray runs, so any later tray drag takes the other branch
                    // and its other drop zone.
                    GameManager.Instance.cakeCheck = false;
                }
            } else {
                if (gameObject.transform.position.x > .03f && gameObject.transform.position.y > -1.3f &&
                    gameObject.transform.position.x < 1.27f && gameObject.transform.position.y < -.26f){
                    Destroy(gameObject.GetComponent<s2_drag>());
                    Destroy(gameObject.GetComponent<BoxCollider>());
                    gameObject.transform.DOKill();
                    gameObject.GetComponent<SpriteRenderer>().sortingOrder = 27;
                    gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 29;
                    gameObject.transform.GetChild(6).GetComponent<SpriteRenderer>().sortingOrder = 28;
                    GameObject.Find("arrw_2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("arrw_2").GetComponent<Animator>().enabled = false;
                    gameObject.transform.localPosition = new Vector3(.65f,-.98f);
                    gameObject.transform.localScale = new Vector3(1f,1f,1f);
                    GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
                    GameObject.Find("arrwIndi5").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    // Hides layer5 and the open oven door and shows the closed door by setting
                    // alpha only; all three objects stay active.
                    GameObject.Find("layer5").GetComponent<SpriteRenderer>().color =new Color(1,1,1,0);
                    GameObject.Find("ovendooropen").GetComponent<SpriteRenderer>().color =new Color(1,1,1,0);
                    GameObject.Find("ovendoorclose").GetComponent<SpriteRenderer>().color =new Color(1,1,1,1);
                    GameObject.Find("s2_Kitchen").GetComponent<s2_Kitchen>().shownext();
                   
                }
            }
        }
        // Still raised on the frame of a successful drop, because the Destroy calls above have not
        // taken effect yet.
        ActionMoveEvent?.Invoke();
    }

    /// <summary>
    /// Runs only if the object was not dropped, since a successful drop destroys this component
    /// first. It undoes the grab visuals and returns the sprite to pos.
    /// </summary>
    void OnMouseUp()
    {
        // Makes the cursor visible again; this class never hides it, so any hiding is done
        // elsewhere.
        Cursor.visible = true;
        if (gameObject.transform.tag == "ings")
        {
            // Restarts the tweens paused in OnMouseDown from their start rather than resuming
            // them, so the idle animation begins again.
            gameObject.transform.DORestart();
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            // Position is restored after DORestart, so the jump back to pos is set last for this
            // frame.
            gameObject.transform.position = pos;
            if (GameManager.Instance.foodSelectionCount == 1)
            {
                GameObject.Find("arrw").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("arrw").GetComponent<Animator>().enabled = false;
                // Returns the cap to 0 degrees, matching the 70-degree tilt applied on grab in
                // step 1.
                GameObject.Find("cap").transform.localRotation = Quaternion.Euler(0f,0f,0f);
            }
            
            if (GameManager.Instance.foodSelectionCount == 4)
            {
                GameObject.Find("arrw_2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("arrw_2").GetComponent<Animator>().enabled = false;
            }
            if (GameManager.Instance.foodSelectionCount == 3)
            {

                if (gameObject.transform.name == "ing4")
                {
                    // Fixed resting orders for ing4's and ing3's children; they must stay
                    // consistent with the parent's sort_ord for correct layering.
                    gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 15;
                    gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 16;
                }

                if (gameObject.transform.name == "ing3")
                {
                    gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 18;
                }

                GameObject.Find("arrw_2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("arrw_2").GetComponent<Animator>().enabled = false;
            }
        }


        if (gameObject.transform.name == "emptyglass")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.position = pos;
            string t = gameObject.transform.name + "a";
            // Stops and hides emptyglassa, which OnMouseDown started animating, so the target cue
            // disappears when the glass is released outside its zone.
            GameObject.Find(t).GetComponent<Animator>().enabled = false;
            GameObject.Find(t).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            GameObject.Find("arrwIndi2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }

        if (gameObject.transform.name == "tray")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.position = pos;
            string t = gameObject.transform.name + "a";
            GameObject.Find(t).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            GameObject.Find("arrwIndi4").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
        if (gameObject.transform.name == "traya")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.position = pos;

            // Child 0 returns to 34 whatever order it had before the grab, because only the tray's
            // own order is saved in sort_ord.
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 34;
            if (GameManager.Instance.cakeCheck)
            {
                gameObject.transform.GetChild(5).GetComponent<SpriteRenderer>().sortingOrder = 32;
                // While cakeCheck is set, releasing the tray shows arrw_2 again; OnMouseDown hid
                // it when the tray was grabbed.
                GameObject.Find("arrw_2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                gameObject.transform.GetChild(6).GetComponent<SpriteRenderer>().sortingOrder = 33;
            }
            // Cleared in both cakeCheck cases, though OnMouseDown only shows it when cakeCheck is
            // false.
            GameObject.Find("arrwIndi5").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
        if (gameObject.transform.name == "glass")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.position = pos;
            string t = gameObject.transform.name + "a";
            GameObject.Find(t).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            GameObject.Find("arrwIndi").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }

        if (gameObject.transform.name == "plate")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.position = pos;
            string t = gameObject.transform.name + "a";
            GameObject.Find(t).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            GameObject.Find("arrwIndi3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

        }
        // Raised for every release that reaches this component, after the object has been moved
        // back and its hints reset.
        ActionUpEvent?.Invoke();
    }
}
