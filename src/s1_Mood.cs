/*
 * Runs a menu scene: a loading bar grows each frame until full, then the title drops in, an
 * interstitial ad is requested, and a chain of tweens reveals the three hearts, their icons, the
 * fill meters and the wheel controls. Each stage starts the next from a tween's OnComplete, so the
 * order is fixed: showMeterBase, showFoodIcons, then creativefill_1 and rotateThewheel. tapHandle
 * sets mainWheelCheck so Update bobs MainObj up and down, and restarts the looping heart
 * animations. After 5.05 s, stopWheel returns MainObj to the origin and shuffles the mood objects.
 * Other handlers load scenes by build index or toggle background music.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class s1_Mood : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it holds whichever instance awoke last.
	/// </summary>
	public static s1_Mood instance;
	bool foodbarUp;
	bool foodbarDown;
	bool creativebarUp;
	bool creativebarDown;
	bool socialbarUp;
	bool socialbarDown;

	public System.Collections.Generic.List<GameObject> moods;

	public System.Collections.Generic.List<Sprite> expressions;

	/// <summary>
	/// Counter for tapMusicBtn that cycles 0, 1, 0, so odd taps mute and even taps resume.
	/// </summary>
	int BgSoundCheck;

	/// <summary>
	/// Direction of the MainObj bob in Update: true moves up, false moves down. It keeps its value
	/// across spins.
	/// </summary>
	bool mainWheelMove;
	/// <summary>
	/// True only between tapHandle and stopWheel, and Update moves MainObj only while it is set.
	/// </summary>
	bool mainWheelCheck;
	float wheelUp = 0.8f;
	int random;
	/// <summary>
	/// Handle to the newest link of the self-restarting play_effect chain, so tapHandle can stop
	/// it.
	/// </summary>
	Coroutine heartEffect;
	/// <summary>
	/// Gates the loading-bar growth in Update; it is cleared when the bar fills, so the intro
	/// sequence fires once.
	/// </summary>
	public bool isOk;
	public GameObject Obj;
	bool mainMenu;

	void Awake()
	{
		instance = this;

		mainWheelMove = true;
		mainWheelCheck = false;
	}

	void Start()
	{
		// Forces a 3:2 aspect ratio on the main camera whatever the screen shape.
		Camera.main.aspect = 1.5f;
		// Resets shared GameManager selections to zero or false each time this scene starts.
		GameManager.Instance.foodSelectionCount = 0;

		GameManager.Instance.cakeCheck = false;

		GameManager.Instance.creamToppings = 0;
		GameManager.Instance.sprinkleToppings = 0;

		GameManager.Instance.landscapeBg = 0;

		GameManager.Instance.shapeSelection = 0;

		GameManager.Instance.hairButton = 0;
		GameManager.Instance.backhairButton = 0;
		GameManager.Instance.shoeButton = 0;
		GameManager.Instance.bagButton = 0;
		GameManager.Instance.dressButton = 0;
		GameManager.Instance.pantButton = 0;
		GameManager.Instance.topButton = 0;
		GameManager.Instance.dressAndPant = false;

		mainMenu = false;

		Obj.SetActive(true);
		isOk = true;
	}	

	void showMeterBase()
	{
		GameObject.Find("title").transform.DOScale(new Vector3(1.05f, 1.05f, 1), 1).SetDelay(0.3f).SetEase(Ease.OutElastic).SetLoops(-1);

		GameObject.Find("music").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("music").GetComponent<Animator>().enabled = true;

		// Hearts pop in 0.2 s apart, and only the last tween continues the chain, after 0.5 + 0.7
		// = 1.2 s.
		GameObject.Find("foodHeart").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic).SetDelay(0.1f);
		GameObject.Find("socialHeart").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic).SetDelay(0.3f);
		GameObject.Find("creativeHeart").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutElastic).SetDelay(0.5f).OnComplete(() =>
		{
			GameObject.Find("music").transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.OutElastic);
			showFoodIcons();
		});
	}

	void showFoodIcons()
	{
		GameObject.Find("music").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("music").GetComponent<Animator>().enabled = true;

		GameObject.Find("food").GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f).SetDelay(0.1f);
		GameObject.Find("social").GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f).SetDelay(0.3f);
		GameObject.Find("creative").GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.7f).SetDelay(0.5f).OnComplete(() =>
	{
		GameObject.Find("music").transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.OutElastic);
		StartCoroutine(creativefill_1());
		rotateThewheel();
	});
	}
	/// <summary>
	/// Shows the arrow and enables the On button and the three heart buttons.
	/// </summary>
	void rotateThewheel()
	{
		GameObject.Find("arrw").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		GameObject.Find("On").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("creativeHeart").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("foodHeart").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("socialHeart").GetComponent<tk2dButton>().enabled = true;
	}

	void tapHandle()
	{
		mainWheelCheck = true;

		wheelUp = 0.8f;

		// Disabling On blocks another tap until stopWheel re-enables it, so spins cannot overlap.
		GameObject.Find("On").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("arrw").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		GameObject.Find("On").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		GameObject.Find("Off").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		// The int overload of Random.Range excludes its upper bound, giving 1 to 11.
		random = Random.Range(1, 12);

		// Each spin restarts the heart effect, so only one chain of it runs.
		if (heartEffect != null)
		{
			StopCoroutine(heartEffect);
		}
		heartEffect = StartCoroutine(play_effect());

		// stopWheel does not stop heartEffect, so the heart loop keeps running after the spin.
		Invoke("stopWheel", 5.05f);
	}

	void stopWheel()
	{
		mainWheelCheck = false;

		GameObject.Find("On").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("On").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		GameObject.Find("Off").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		GameObject.Find("arrw").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

		// Returns MainObj to the origin over 0.7 s from wherever the bob left it.
		GameObject.Find("MainObj").transform.DOLocalMove(new Vector3(0.0f, 0.0f, 0.0f), 0.7f).SetEase(Ease.Linear);

		// Swaps each mood's position with a random one, possibly itself, so the moods trade places
		// among the same set of spots.
		for (int j = 0; j < moods.Count; j++)
		{
			Vector3 temp = moods[j].transform.position;
			int rnd = Random.Range(0, moods.Count);
			moods[j].transform.position = moods[rnd].transform.position;
			moods[rnd].transform.position = temp;
		}
	}

	/// <summary>
	/// One cycle plays the food, social and creative animations at 1, 2.5 and 4.5 s. At 5.7 s it
	/// starts a fresh coroutine and stores it in heartEffect, so the loop runs until it is stopped.
	/// </summary>
	IEnumerator play_effect()
	{
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("foodHeart").GetComponent<Animator>().enabled = true;
		// Rebind resets the Animator so Play starts the clip from its first frame on every cycle.
		GameObject.Find("foodHeart").GetComponent<Animator>().Rebind();
		GameObject.Find("foodHeart").GetComponent<Animator>().Play("foodAnim");

		yield return new WaitForSeconds(1.5f);
		GameObject.Find("socialHeart").GetComponent<Animator>().enabled = true;
		GameObject.Find("socialHeart").GetComponent<Animator>().Rebind();
		GameObject.Find("socialHeart").GetComponent<Animator>().Play("socialAnim");

		yield return new WaitForSeconds(2f);
		GameObject.Find("creativeHeart").GetComponent<Animator>().enabled = true;
		GameObject.Find("creativeHeart").GetComponent<Animator>().Rebind();
		GameObject.Find("creativeHeart").GetComponent<Animator>().Play("creativeAnim");

		yield return new WaitForSeconds(1.2f);
		heartEffect = StartCoroutine(play_effect());
	}

	IEnumerator creativefill_1()
	{
		yield return new WaitForSeconds(0.1f);
		Debug.Log("f");
		// Only creative_Fill's height ends the loop. Food and social grow by the same amounts, so
		// each ends at its start height plus the same total.
		while (GameObject.Find("creative_Fill").GetComponent<SpriteRenderer>().size.y < 1.12f)
		{
			// Adds Time.deltaTime per 0.1 s step, not per second. At 60 fps that is about 0.0167
			// per step, roughly 0.17 per second.
			GameObject.Find("creative_Fill").GetComponent<SpriteRenderer>().size =
			new Vector2(1.24f,
			GameObject.Find("creative_Fill").GetComponent<SpriteRenderer>().size.y + 1f * Time.deltaTime);

			GameObject.Find("food_Fill").GetComponent<SpriteRenderer>().size =
			new Vector2(1.24f,
			GameObject.Find("food_Fill").GetComponent<SpriteRenderer>().size.y + 1f * Time.deltaTime);

			GameObject.Find("social_Fill").GetComponent<SpriteRenderer>().size =
			new Vector2(1.24f,
			GameObject.Find("social_Fill").GetComponent<SpriteRenderer>().size.y + 1f * Time.deltaTime);

			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Maps options 1, 2 and 3 to build indices 2, 3 and 6; any other value does nothing.
	/// </summary>
	void tapOption(int num)
	{
		if (num == 1)
		{
			SceneManager.LoadScene(2);
		}
		if (num == 2)
		{
			SceneManager.LoadScene(3);
		}
		if (num == 3)
		{
			SceneManager.LoadScene(6);
		}
	}


	void tapMusicBtn()
	{
		// The first tap takes the counter to 1 and mutes. The second takes it to 2, which is above
		// 1, so sound resumes and the counter resets.
		BgSoundCheck++;
		if (BgSoundCheck > 1)
		{
			GameObject.Find("BgSound").GetComponent<AudioSource>().enabled = true;
			if (!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying)
			{
				GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
			}
			BgSoundCheck = 0;
		}
		else
		{
			GameObject.Find("BgSound").GetComponent<AudioSource>().enabled = false;
			if (GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying)
			{
				GameObject.Find("BgSound").GetComponent<AudioSource>().Stop();
			}
		}
	}

	void Update()
	{
		Screen.orientation = ScreenOrientation.Landscape;


		// Escape returns to build index 0 at any stage of the scene.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			SceneManager.LoadScene(0);
		}

		if (mainWheelCheck)
		{
			if (mainWheelMove)
			{
				Vector3 pos = GameObject.Find("MainObj").transform.localPosition;
				// Each frame moves MainObj toward a point 0.8 higher with lerp factor 3.2 ×
				// deltaTime, about 2.56 units per second, until y passes 7.1, then reverses.
				if (pos.y > 7.1f)
				{
					print("end up");
					wheelUp = 0.8f;
					mainWheelMove = false;
				}
				else
				{
					GameObject.Find("MainObj").transform.localPosition = Vector3.Lerp(GameObject.Find("MainObj").transform.localPosition, new Vector3(GameObject.Find("MainObj").transform.localPosition.x,
				 GameObject.Find("MainObj").transform.localPosition.y + 0.8f,
				 0.0f), 3.2f * Time.deltaTime);
					print(wheelUp);
				}
			}
			else
			{
				Vector3 pos = GameObject.Find("MainObj").transform.localPosition;
				// On the way down it flips back up once y drops under 0.1, so each 7-unit leg
				// takes about 2.7 s.
				if (pos.y < 0.1f)
				{
					print("end down");

					wheelUp = 0.8f;
					mainWheelMove = true;
				}
				else
				{
					GameObject.Find("MainObj").transform.localPosition = Vector3.Lerp(GameObject.Find("MainObj").transform.localPosition, new Vector3(GameObject.Find("MainObj").transform.localPosition.x,
				  GameObject.Find("MainObj").transform.localPosition.y - 0.8f,
				  0.0f), 3.2f * Time.deltaTime);
					print(wheelUp);
				}
			}
		}

		if (isOk)
		{
			// Widens the bar by 1 unit per second until its width passes 3.77. The else branch
			// then runs once, because it clears isOk.
			if (GameObject.Find("bar").GetComponent<SpriteRenderer>().size.x <= 3.77f)
			{
				GameObject.Find("bar").GetComponent<SpriteRenderer>().size =
				new Vector2(GameObject.Find("bar").GetComponent<SpriteRenderer>().size.x + 1f * Time.deltaTime,
				0.26f);
			}
			else
			{
				GameObject.Find("title").transform.DOLocalMove(new Vector3(0.22f, 1.67f, 1), 0.7f, false).SetEase(Ease.OutBounce).OnComplete(() =>
				{
					showMeterBase();
				});
	TsAdsManager.ShowAdmobInterstitial();
				Obj.SetActive(false);
				mainMenu = true;
				isOk = false;
			}
		}

		// mainMenu becomes true in the frame the loading bar finishes.
		if (mainMenu)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				SceneManager.LoadScene(0);
			}
		}
	}
}
