/*
 * Builds the landscape scene from choices stored on GameManager: it dresses the character with
 * sprites loaded by number from Resources, slides three figures in one after another, and only
 * then enables the background button. Each tap loads the next of five landscapes onto bg2 and
 * swings it into place. When the swing ends, the picture is copied onto bg and bg2 is turned away
 * again. The first tap also brings in the next arrow.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class s5_Lanscape : MonoBehaviour
{
    /// <summary>
    /// True until the first background tap, so the next arrow comes in only once.
    /// </summary>
    bool landscapeCheck;
    /// <summary>
    /// Number of the landscape on show; the first tap moves it from 1 to 2.
    /// </summary>
    int bgCheck = 1;

    void Start()
    {
        // Fixes the camera at a 3:2 width-to-height ratio whatever the screen's shape.
        Camera.main.aspect = 1.5f;
        landscapeCheck = true;
        // Clears any background from an earlier visit; tapBtn writes the new number on each tap.
        GameManager.Instance.landscapeBg = 0;

        //hair
        if (GameManager.Instance.hairButton == 1)
        {
            // Styles 1 and 3 have no back piece, so backhair is hidden by zero alpha and only the
            // front changes; a number outside 1 to 6 leaves both hair sprites as the scene set
            // them.
            GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
            GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + GameManager.Instance.hairButton);
        }
        if (GameManager.Instance.hairButton == 2)
        {
            // Styles 2, 4, 5 and 6 show backhair and load back and front sprites with the same
            // number, e.g. style 4 loads Back/back4 and Front/hair4.
            GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("backhair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Back/back" + GameManager.Instance.hairButton);
            GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + GameManager.Instance.hairButton);
        }
        if (GameManager.Instance.hairButton == 3)
        {
            GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
            GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + GameManager.Instance.hairButton);
        }
        if (GameManager.Instance.hairButton == 4)
        {
            GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + GameManager.Instance.hairButton);
            GameObject.Find("backhair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Back/back" + GameManager.Instance.hairButton);
        }
        if (GameManager.Instance.hairButton == 5)
        {
            GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + GameManager.Instance.hairButton);
            GameObject.Find("backhair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Back/back" + GameManager.Instance.hairButton);
        }
        if (GameManager.Instance.hairButton == 6)
        {
            GameObject.Find("backhair").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("hair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Front/hair" + GameManager.Instance.hairButton);
            GameObject.Find("backhair").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Hair/Back/back" + GameManager.Instance.hairButton);
        }

        //outfit display
        GameObject.Find("shoe").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        // Shoes, bag and top always load from their stored numbers, so each number needs a
        // matching sprite under Resources.
        GameObject.Find("shoe").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Shoes/Shoe" + GameManager.Instance.shoeButton);

        GameObject.Find("bag").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("bag").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Bags/bag" + GameManager.Instance.bagButton);


        // The flag picks whether dress or pant is opaque and loaded; the other is hidden by zero
        // alpha and keeps its old sprite.
        if (GameManager.Instance.dressAndPant)
        {
            GameObject.Find("dress").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("pant").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);

            GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Dresses/Dress" + GameManager.Instance.dressButton);
        }
        else
        {
            GameObject.Find("pant").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("dress").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);

            GameObject.Find("pant").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Pants/Pant" + GameManager.Instance.pantButton);
        }


        GameObject.Find("top").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        GameObject.Find("top").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("5 Dressup/On Screen Items/Tops/Top" + GameManager.Instance.topButton);


        //animation
        GameObject.Find("grl1").transform.DOLocalMove(new Vector3(1.9f, -0.6f, 1), 0.7f).SetDelay(0.1f).SetEase(Ease.OutBack);
        GameObject.Find("grl3").transform.DOLocalMove(new Vector3(0.19f, -0.86f, 1), 0.7f).SetDelay(0.3f).SetEase(Ease.OutBack);
        // Delays of 0.1, 0.3 and 0.5 seconds stagger the three 0.7 second slides, so grl2 ends
        // last, at 1.2 seconds, and only it enables the button.
        GameObject.Find("grl2").transform.DOLocalMove(new Vector3(-2.79f, -0.6f, 1), 0.7f).SetDelay(0.5f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            bgBtn();
        });
    }
    /// <summary>
    /// Runs once, when the last entry slide ends.
    /// </summary>
    void bgBtn()
    {
        GameObject.Find("Button").GetComponent<tk2dButton>().enabled = true;
    }

    void tapBtn()
    {
        // Trace: with landscape 5 showing, a tap makes bgCheck 6, which the check below wraps to
        // 1.
        bgCheck += 1;
        GameManager.Instance.landscapeBg = bgCheck;
        // The button is off while bg2 turns, so repeat taps cannot start overlapping tweens. rePos
        // and rePos2 turn it back on.
        GameObject.Find("Button").GetComponent<tk2dButton>().enabled = false;
        // Past the fifth background the cycle wraps to 1.
        if (bgCheck > 5)
        {
            // The wrap path swings in landscape 1 with no delay and ends in rePos2, which skips
            // the cheer effects.
            bgCheck = 1;
            GameObject.Find("bg2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("6 Landscapes/Landscape " + bgCheck);
            // rePos and rePos2 turn bg2 back to 90 degrees about z after each swing, so each later
            // tap swings the new picture down from there to 0 over 0.7 seconds.
            GameObject.Find("bg2").transform.DOLocalRotate(new Vector3(0, 0, 0), .7f, RotateMode.Fast).SetEase(Ease.OutBounce).OnComplete(() =>
            {
                rePos2();
            });
        }
        else
        {
            GameObject.Find("bg2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("6 Landscapes/Landscape " + bgCheck);
            // The normal path waits 0.2 seconds before the same swing and ends in rePos, which
            // adds particles and a cheer sound.
            GameObject.Find("bg2").transform.DOLocalRotate(new Vector3(0, 0, 0), .7f, RotateMode.Fast).SetDelay(0.2f).SetEase(Ease.OutBounce).OnComplete(() =>
            {

                rePos();
            });
        }
        if (landscapeCheck)
        {
            // Runs on the first tap only; when the arrow lands, the endtask burst plays and the
            // arrow's effect starts.
            GameObject.Find("next").transform.DOLocalMove(new Vector3(3.96f, -0.12f, 1), .7f).SetEase(Ease.OutElastic).OnComplete(() =>
            {
                GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
                GameObject.Find("endtask").GetComponent<AudioSource>().Play();
                nextBtnEffect();
            });
            landscapeCheck = false;
        }
    }

    void rePos()
    {
        GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
        GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
        // Random.Range with int bounds excludes the upper one, so any index from 0 to Length - 1
        // can be picked.
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

        GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("hit" + i).GetComponent<ParticleSystem>().Play();
        }
        GameObject.Find("Button").GetComponent<tk2dButton>().enabled = true;
        // bg2 turns away and bg takes the landscape bg2 showed in the same frame, so the picture
        // stays on screen and bg2 is ready for the next swing.
        GameObject.Find("bg2").transform.localRotation = Quaternion.Euler(0, 0, 90);
        GameObject.Find("bg").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("6 Landscapes/Landscape " + GameManager.Instance.landscapeBg);
    }
    void rePos2()
    {
        GameObject.Find("Button").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("bg2").transform.localRotation = Quaternion.Euler(0, 0, 90);
        // Landscape 1 is named directly because this path runs only after the wrap has set bgCheck
        // to 1.
        GameObject.Find("bg").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("6 Landscapes/Landscape " + 1);
    }
    void nextBtnEffect()
    {
        GameObject.Find("next").GetComponent<LeftArrowEffect>().enabled = true;
    }
    void next()
    {
        SceneManager.LoadScene(1);
    }
    void Update()
    {
        // Sets landscape-left every frame, so the screen keeps that orientation while this scene
        // runs.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
}
