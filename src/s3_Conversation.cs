/*
 * Plays an intro sequence of chained tweens: popup1 scales in, then popup2, then the "next" object
 * slides in and fires particles, a random cheer sound and its LeftArrowEffect. Each step starts
 * only from the previous tween's OnComplete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class s3_Conversation : MonoBehaviour {
	
	void Start () {
		Camera.main.aspect = 3/2f;
		GameObject.Find("popup1").transform.DOScale(new Vector3(1f, 1f,1f) , 2f).SetEase( Ease.InOutElastic).OnComplete( () => { secPop();});
	}
	void secPop(){
		GameObject.Find("popup2").transform.DOScale(new Vector3(1f, 1f,1f) , 2f).SetDelay (0.8f).SetEase( Ease.InOutElastic).OnComplete( () => { nextBtn();});
	}

	void nextBtn(){
		GameObject.Find("next").transform.DOLocalMove(new Vector3 (3.92f ,-2.57f, 1),0.7f).SetEase (Ease.OutElastic).OnComplete (() => {

			GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
			GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
			// The integer Random.Range excludes its upper bound, so any valid cheer index can be
			// picked.
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();

			// Plays hit1 through hit4; each must exist or Find returns null.
			for (int i=1; i<5; i++){
				GameObject.Find("hit"+ i).GetComponent<ParticleSystem>().Play();
			}

			nextBtnEffect();
		});
	}

	void nextBtnEffect(){
		GameObject.Find ("next").GetComponent<LeftArrowEffect> ().enabled = true;
	}

	void next(){
		SceneManager.LoadScene(4);//next phase
	}
	// Update is called once per frame
	void Update () {
		// Set every frame, so landscape-left is reapplied continuously.
		Screen.orientation = ScreenOrientation.LandscapeLeft; 
	}

}
