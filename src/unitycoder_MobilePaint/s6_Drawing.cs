/*
 * Shows the drawing menu: the title drops in, then five options grow to full size in a staggered
 * sequence. When the fifth finishes, the interstitial is requested and the option buttons are
 * switched on. Choosing an option stores its number in GameManager.shapeSelection and loads scene
 * 7; Escape returns to scene 1.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace unitycoder_MobilePaint
{
    public class s6_Drawing : MonoBehaviour
    {
        void Start()
        {
            Camera.main.aspect = 1.5f;
            // Clears the shape from an earlier visit; tapDrawing writes the chosen number before
            // leaving.
            GameManager.Instance.shapeSelection = 0;
            GameObject.Find("title").transform.DOLocalMove(new Vector3(0, 1.86f, 1), 0.7f).SetEase(Ease.OutBounce).OnComplete(() =>
            {
                showOptions();
            });
        }

        void showOptions()
        {
            GameObject.Find("option1").transform.DOScale(new Vector3(1, 1, 1), .7f).SetDelay(0.1f).SetEase(Ease.OutElastic).SetDelay(0.1f);
            GameObject.Find("option2").transform.DOScale(new Vector3(1, 1, 1), .7f).SetDelay(0.3f).SetEase(Ease.OutElastic).SetDelay(0.3f);
            GameObject.Find("option3").transform.DOScale(new Vector3(1, 1, 1), .7f).SetDelay(0.5f).SetEase(Ease.OutElastic).SetDelay(0.5f);
            GameObject.Find("option4").transform.DOScale(new Vector3(1, 1, 1), .7f).SetDelay(0.7f).SetEase(Ease.OutElastic).SetDelay(0.5f);
            // Enabling of all five buttons waits for option5, the last of the options to start.
            GameObject.Find("option5").transform.DOScale(new Vector3(1, 1, 1), .7f).SetDelay(0.9f).SetEase(Ease.OutElastic).SetDelay(0.7f).OnComplete(() =>
            {
                optionBtns();
            });
        }
        void optionBtns()
        {
            TsAdsManager.ShowAdmobInterstitial();
            for (int i = 1; i < 6; i++)
            {
                GameObject.Find("option" + i).GetComponent<tk2dButton>().enabled = true;
            }
        }

        void tapDrawing(int num)
        {
            GameManager.Instance.shapeSelection = num;

            SceneManager.LoadScene(7);
        }

        void Update()
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            // Escape, which Unity also reports for the Android back key, returns to scene 1.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                SceneManager.LoadScene(1);
            }
        }
    }
}
