/*
 * Runs a dress-up screen. Item taps swap sprites on the character, loading them from Resources
 * paths, and record each choice in GameManager.Instance. NextBtn and BackBtn page through four
 * item panels (set1 to set4) with DOTween slides and fade-ins. F1Counter and F2Counter move in
 * opposite directions on each page change, so NextBtn branches on F1Counter and BackBtn on
 * F2Counter; the branches match up only while their sum is zero. Each page change disables both
 * page buttons, and the tween's OnComplete calls rePos or rePos2 to re-enable them and dim the one
 * at its end. Once six category flags are set, Update slides in the next button, plays effects and
 * shows an ad, guarded by checkAll.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core.Enums;
using System;
using UnityEngine.SceneManagement;

public class s4_Dressup : MonoBehaviour
{
    /// <summary>
    /// Item panels paged by NextBtn and BackBtn: turning to set1 fades in the Bag items, set2 the
    /// Dress items (in two halves), set3 the Pant items and set4 the Top items.
    /// </summary>
    public GameObject set1, set2, set3, set4;

    /// <summary>
    /// hairCheck and shoeCheck hold the current hair and shoe variant, cycling 1 to 6 and wrapping
    /// back to 1.
    /// </summary>
    int dressCheck, shoeCheck, hairCheck;
    /// <summary>
    /// check1 to check6 are set by the hair, shoe, bag, dress, pant and top taps in that order;
    /// checkAll stops Update's reward from firing more than once.
    /// </summary>
    bool check1, check2, check3, check4, check5, check6, checkAll;
    /// <summary>
    /// Page index for NextBtn: with both counters starting at 0, values 1 to 4 pick a panel and
    /// anything above 4 is the last (Top) page.
    /// </summary>
    public int F1Counter;
    /// <summary>
    /// Moves opposite to F1Counter, so from a zero start it is F1Counter negated; BackBtn reads it
    /// as -4 to -1 for the page it lands on.
    /// </summary>
    public int F2Counter;
    public GameObject AdImage;
    void Start()
    {
        // Fixes the camera at a 3:2 aspect so the hard-coded panel and button positions line up on
        // any screen shape.
        Camera.main.aspect = 1.5f;
        check1 = false;
        check2 = false;
        check3 = false;
        check4 = false;
        check5 = false;
        check6 = false;
        checkAll = false;
        GameManager.Instance.dressAndPant = false;
       
        // Clears stored selections to 0; hair and shoe taps only ever store 1 to 6, so 0 marks a
        // category not yet chosen.
        GameManager.Instance.hairButton = 0;
        GameManager.Instance.backhairButton = 0;
        GameManager.Instance.shoeButton = 0;
        GameManager.Instance.bagButton = 0;
        GameManager.Instance.dressButton = 0;
        GameManager.Instance.pantButton = 0;
        GameManager.Instance.topButton = 0;
     
        // changebtn2 starts unusable and dimmed to 40% alpha; rePos enables and brightens it after
        // the first NextBtn tween ends.
        GameObject.Find("changebtn2").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("changebtn2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.4f);
        AdImage.GetComponent<ShowImage>().showimage();
    }

    void NextBtn()
    {
        // Both counters shift together, keeping F1Counter + F2Counter constant; e.g. from 0 and 0,
        // two presses give F1Counter 2 and F2Counter -2.
        F1Counter++;
        F2Counter--;
        // Both page buttons stay off until the slide tween ends and rePos turns them back on, so a
        // press mid-slide cannot start a second panel change.
        GameObject.Find("changebtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("changebtn2").GetComponent<tk2dButton>().enabled = false;
        // Only reached after the fifth press from a zero start (F1Counter 5); this shows the Top
        // page.
        if (F1Counter > 4)
        {
            Debug.Log("1");
          
            GameObject.Find("changebtn2").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("changebtn2").GetComponent<Animator>().enabled = true;
            GameObject.Find("changebtn2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
            // The other panels are parked at x -3.64; the two-argument Vector3 sets z to 0, while
            // the tweens below move panels to z 1.
            set1.transform.localPosition = new Vector3(-3.64f, 0);
            set2.transform.localPosition = new Vector3(-3.64f, 0);
            set3.transform.localPosition = new Vector3(-3.64f, 0);
           
            set4.SetActive(true);
            set2.SetActive(false);
            set1.SetActive(false);
            set3.SetActive(false);

            // Slides set4 in with an elastic overshoot over 0.7 s after a 0.2 s delay; rePos runs
            // when it finishes, about 0.9 s after the press.
            set4.transform.DOLocalMove(new Vector3(-2.92f, 0, 1), 0.7f).SetDelay(0.2f).SetEase(Ease.OutElastic).OnComplete(delegate() { rePos(); });

            
            for (int i = 1; i < 7; i++)
            {
                // Each item is made fully transparent first so DOColor fades it from alpha 0 to 1
                // over 0.7 s; the loop covers Top1 to Top6.
                GameObject.Find("Top" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("Top" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f);
            }
            
        }
        else
        {
            // Only the collider is enabled here; the tk2dButton on changebtn2 waits for rePos
            // after the tween.
            GameObject.Find("changebtn2").GetComponent<BoxCollider>().enabled = true;
            if (F1Counter == 1)
            {
                set1.SetActive(true);
                set2.SetActive(false);
                set3.SetActive(false);
                set4.SetActive(false);
                // set4 is parked at the same -3.64 start the other panels get in the last-page
                // branch.
                set4.transform.localPosition = new Vector3(-3.64f, 0);
               
                set1.transform.DOLocalMove(new Vector3(-2.92f, 0, 1), 0.7f).SetDelay(0.2f).SetEase(Ease.OutElastic).OnComplete(delegate () { rePos(); });
                for (int i = 1; i < 7; i++)
                {
                    GameObject.Find("Bag" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("Bag" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f);
                }
            }
        
            if (F1Counter == 2)
            {
                set2.SetActive(true);
                set1.SetActive(false);
                set3.SetActive(false);
                set4.SetActive(false);
               
                set2.transform.DOLocalMove(new Vector3(-2.92f, 0, 1), 0.7f).SetDelay(0.2f).SetEase(Ease.OutElastic).OnComplete(delegate () { rePos(); });
                // Page 2 shows only the first half of the dresses, Dress1 to Dress3.
                for (int i = 1; i < 4; i++)
                {
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f);
                }
            }
            if (F1Counter == 3)
            {
                set2.SetActive(true);
                set1.SetActive(false);
                set3.SetActive(false);
                set4.SetActive(false);
              
                // Page 3 reuses set2 but slides it to x 0.92 instead of -2.92, a 3.84 shift that
                // brings Dress4 to Dress6 into place.
                set2.transform.DOLocalMove(new Vector3(0.92f, 0, 1), 0.7f).SetDelay(0.2f).SetEase(Ease.OutElastic).OnComplete(delegate () { rePos(); });
                for (int i = 4; i < 7; i++)
                {
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f);
                }
                // Dress1 to Dress3 colliders are switched off so the first-half items cannot be
                // tapped while the second half is shown; BackBtn's -2 case turns them back on.
                for (int i = 1; i < 4; i++)
                {
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f);
                    GameObject.Find("Dress" + i).GetComponent<BoxCollider>().enabled = false;
                }
               
            }
            // Page 4 switches to set3 and fades in Pant1 to Pant6.
            if (F1Counter == 4)
            {
                set3.SetActive(true);
                set2.SetActive(false);
                set1.SetActive(false);
                set4.SetActive(false);
               
                set3.transform.DOLocalMove(new Vector3(-2.92f, 0, 1), 0.7f).SetDelay(0.2f).SetEase(Ease.OutElastic).OnComplete(delegate () { rePos(); });
                for (int i = 1; i < 7; i++)
                {
                    GameObject.Find("Pant" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("Pant" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f);
                }
            }
        }
        
    }

    /// <summary>
    /// Tween callback for NextBtn: on the last page changebtn is shut off completely (collider,
    /// button, animator) and dimmed, since there is no page after it; otherwise both buttons are
    /// re-enabled.
    /// </summary>
    void rePos()
    {
        if (F1Counter > 4)
        {
            GameObject.Find("changebtn").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("changebtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("changebtn").GetComponent<Animator>().enabled = false;
            GameObject.Find("changebtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.4f);

            GameObject.Find("changebtn2").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("changebtn2").GetComponent<Animator>().enabled = true;
            GameObject.Find("changebtn2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            GameObject.Find("changebtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("changebtn2").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("changebtn2").GetComponent<Animator>().enabled = true;
            GameObject.Find("changebtn2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }
    }

    /// <summary>
    /// Mirror of NextBtn that steps one page back, choosing the page from F2Counter; the slide-out
    /// tweens call rePos2 instead of rePos.
    /// </summary>
    void BackBtn()
    {
        F1Counter--;
        F2Counter++;
        GameObject.Find("changebtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("changebtn2").GetComponent<tk2dButton>().enabled = false;
        // From a zero start, F2Counter returns to 0 when stepping back from page 1; no panel moves
        // and no tween runs, so the buttons are set here instead of in rePos2.
        if (F2Counter == 0)
        {
            Debug.Log("2");
            GameObject.Find("changebtn2").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("changebtn2").GetComponent<Animator>().enabled = false;
            GameObject.Find("changebtn2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.4f);

            GameObject.Find("changebtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
            GameObject.Find("changebtn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("changebtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("changebtn").GetComponent<Animator>().enabled = true;
        }
        else
        {
            
            GameObject.Find("changebtn2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            print("d");

            // Back from the Top page to the Pant page: set3 is placed at once at x -2.9, and set4,
            // already inactive, is tweened to x -7; that tween's completion calls rePos2 after
            // about 0.9 s.
            if (F2Counter == -4)
            {
                set3.SetActive(true);
                set2.SetActive(false);
                set1.SetActive(false);
                set4.SetActive(false);
                set3.transform.localPosition = new Vector3(-2.9f, 0);
               
                set4.transform.DOLocalMove(new Vector3(-7f, 0, 1), 0.7f).SetDelay(0.2f).SetEase(Ease.OutElastic).OnComplete(delegate () { rePos2(); }); 
                for (int i = 1; i < 7; i++)
                {
                    GameObject.Find("Pant" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("Pant" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f);
                }
              
                
            }
            // Back from the Pant page to the second dress half: set2 is placed directly at x 0.92,
            // matching where NextBtn's page 3 left it, while set3 tweens away.
            if (F2Counter == -3)
            {
                set2.SetActive(true);
                set1.SetActive(false);
                set3.SetActive(false);
                set4.SetActive(false);
                set2.transform.localPosition = new Vector3(0.92f, 0);
                GameObject.Find("Rod1").transform.localPosition = new Vector3(-0.04f, 0.85f, 2);
                
                set3.transform.DOLocalMove(new Vector3(-7f, 0, 1), 0.7f).SetDelay(0.2f).SetEase(Ease.OutElastic).OnComplete(delegate () { rePos2(); });

                for (int i = 4; i < 7; i++)
                {
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f);
                }
            }
            // Back from the second dress half to the first: set2 slides from x 0.92 to -2.9 (at z
            // 2), and Dress1 to Dress3 get their colliders back after page 3 disabled them.
            if (F2Counter == -2)
            {
                set2.SetActive(true);
                set1.SetActive(false);
                set3.SetActive(false);
                set4.SetActive(false);
               
                set2.transform.DOLocalMove(new Vector3(-2.9f, 0, 2), 0.7f).SetDelay(0.2f).SetEase(Ease.OutElastic).OnComplete(delegate () { rePos2(); });
                for (int i = 1; i < 4; i++)
                {
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f);
                }
                for (int i = 1; i < 4; i++)
                {
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("Dress" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f);
                    GameObject.Find("Dress" + i).GetComponent<BoxCollider>().enabled = true;
                }
           
            }
            // Back to the Bag page: set1 is placed at x -2.9 and set2 is tweened off to x -7.
            if (F2Counter == -1)
            {
                set1.SetActive(true);
                set2.SetActive(false);
                set3.SetActive(false);
                set4.SetActive(false);
                set1.transform.localPosition = new Vector3(-2.9f, 0);
               
                set2.transform.DOLocalMove(new Vector3(-7f, 0, 1), 0.7f).SetDelay(0.2f).SetEase(Ease.OutElastic).OnComplete(delegate () { rePos2(); });
                for (int i = 1; i < 7; i++)
                {
                    GameObject.Find("Bag" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("Bag" + i).GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f);
                }
            }
        }
       
    }

    /// <summary>
    /// Tween callback for BackBtn: at F2Counter -1 (the Bag page) changebtn2 is shut off and dimmed
    /// and changebtn enabled; on other pages both are re-enabled.
    /// </summary>
    void rePos2()
    {
        if (F2Counter == -1)
        {
         
            GameObject.Find("changebtn2").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("changebtn2").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("changebtn2").GetComponent<Animator>().enabled = false;
            GameObject.Find("changebtn2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.4f);

            GameObject.Find("changebtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("changebtn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("changebtn").GetComponent<Animator>().enabled = true;
            GameObject.Find("changebtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            GameObject.Find("changebtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("changebtn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("changebtn").GetComponent<Animator>().enabled = true;
            GameObject.Find("changebtn").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("changebtn2").GetComponent<tk2dButton>().enabled = true;
        }
    }

    /// <summary>
    /// Each tap advances to the next of six hair styles and loads front sprite "hair" plus the
    /// number; e.g. at style 6 the next tap makes 7, which wraps to 1.
    /// </summary>
    void tapHairBtn()
    {
        
        hairCheck++;
        check1 = true;


        GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

        // Wrap case: same result as style 1, with the back-hair layer hidden.
        if (hairCheck > 6)
        {
            hairCheck = 1;
            GameManager.Instance.hairButton = hairCheck;
            GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
            GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + hairCheck);
        }
        else
        {
            if (hairCheck == 1)
            {
                GameManager.Instance.hairButton = hairCheck;
                // Styles 1 and 3 have no back piece, so the backhair layer is hidden by alpha 0
                // and keeps its old sprite.
                GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
                GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + hairCheck);
            }
            if (hairCheck == 2)
            {
                GameManager.Instance.hairButton = hairCheck;
                // Styles 2, 4, 5 and 6 make the back layer visible and load "back" plus the same
                // number beside the front sprite.
                GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
                GameObject.Find("backhair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Back/back" + hairCheck);
                GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + hairCheck);
            }
            if (hairCheck == 3)
            {
                GameManager.Instance.hairButton = hairCheck;
                GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
                GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + hairCheck);
            }
            if (hairCheck == 4)
            {
                GameManager.Instance.hairButton = hairCheck;
                GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
                GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + hairCheck);
                GameObject.Find("backhair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Back/back" + hairCheck);
            }
            if (hairCheck == 5)
            {
                GameManager.Instance.hairButton = hairCheck;
                GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
                GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + hairCheck);
                GameObject.Find("backhair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Back/back" + hairCheck);
            }
            if (hairCheck == 6)
            {
                GameManager.Instance.hairButton = hairCheck;
                GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
                GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + hairCheck);
                GameObject.Find("backhair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Back/back" + hairCheck);
            }
        }
    }
    void tapShoeBtn()
    {
        
        // The value is stored before the wrap check, so on the seventh tap 7 is written first and
        // then overwritten with 1 below within the same call.
        shoeCheck++;
        GameManager.Instance.shoeButton = shoeCheck;
        check2 = true;

        GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        if (shoeCheck > 6)
        {
            shoeCheck = 1;
            GameManager.Instance.shoeButton = shoeCheck;
            GameObject.Find("shoe").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Shoes/Shoe" + shoeCheck);
        }
        else
        {
            GameObject.Find("shoe").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Shoes/Shoe" + shoeCheck);
        }

    }
    /// <summary>
    /// num comes from the caller and goes straight into the sprite path; Resources.Load returns
    /// null when no sprite matches. The bag layer is forced visible, and unlike the other taps this
    /// one plays no sound or particles.
    /// </summary>
    void tapBag(int num)
    {
        
        check3 = true;
        GameManager.Instance.bagButton = num;

        GameObject.Find("bag").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
        GameObject.Find("bag").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Bags/bag" + num);
    }
    /// <summary>
    /// A dress and the top/pant pair are exclusive: picking a dress sets dressAndPant to true and
    /// hides the pant and top layers.
    /// </summary>
    void tapDress(int num)
    {
      
        check4 = true;
        GameManager.Instance.dressButton = num;
        GameManager.Instance.dressAndPant = true;

        GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        // Layers are hidden by alpha rather than deactivated, so GameObject.Find, which finds only
        // active objects, can still reach them on later taps.
        GameObject.Find("pant").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GameObject.Find("top").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GameObject.Find("dress").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Dresses/Dress" + num);
    }

    void tapPant(int num)
    {
       
        check5 = true;
        GameManager.Instance.pantButton = num;
        // Picking pants clears dressAndPant and shows the top layer too, with whatever top sprite
        // it last had.
        GameManager.Instance.dressAndPant = false;
        GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("dress").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GameObject.Find("top").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("pant").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("pant").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Pants/Pant" + num);
    }

    /// <summary>
    /// Choosing a top also shows the pant layer, so like tapPant it clears dressAndPant.
    /// </summary>
    void tapTop(int num)
    {
       
        check6 = true;
        GameManager.Instance.topButton = num;
        GameManager.Instance.dressAndPant = false;
        // Plays the hit1 to hit4 particle systems together.
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("hit" + i).GetComponent<ParticleSystem>().Play();
        }
       
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("dress").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GameObject.Find("pant").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("top").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("top").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Tops/Top" + num);
    }

    private void nextBtnEffect()
    {
        // Called from Update's tween callback once all six categories are chosen.
        GameObject.Find("next").GetComponent<LeftArrowEffect>().enabled = true;
    }

    void next()
    {
        // Loads by build index 5, so it depends on the scene order in the build settings.
        SceneManager.LoadScene(5);
    }

    void Update()
    {
        // Orientation is forced to landscape-left on every frame, not just once.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // All six flags are needed, including the dress and both pant and top, so the player must
        // try both outfit kinds before the next button appears.
        if (check1 && check2 && check3 && check4 && check5 && check6 && !checkAll)
        {
            // Slides the next button onto the screen; when it lands, a cheer sound, the endtask
            // particles and audio, and the arrow effect all start.
            GameObject.Find("next").transform.DOLocalMove(new Vector3(3.92f, -2.57f, -2), 0.7f).SetEase(Ease.OutElastic).OnComplete(delegate () { SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]); GameObject.Find("endtask").GetComponent<ParticleSystem>().Play(); GameObject.Find("endtask").GetComponent<AudioSource>().Play(); nextBtnEffect() ; });
            // The ad is requested in the same frame the slide starts, not after it finishes.
            TsAdsManager.ShowUnityAd();
            // Set last so the block above runs only on the first frame all flags are true.
            checkAll = true;            
        }
    }


}
