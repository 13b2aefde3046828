/*
 * Runs the kitchen scene, where the player picks one of four treats and then finishes it through a
 * chain of taps and drags. After the intro fade and the item popup, selectItem stores the choice
 * in GameManager and activates one ingredient group. From then on, every step is started by a
 * DOTween OnComplete, an Invoke or a coroutine, while Update only watches flags set by taps
 * (opened doors, chosen toppings) and arms the next drag once. Progress is shared through
 * ingCount, which counts finished ingredients per flow, and ingCheck, the ingredient whose
 * animation is running. Public methods such as removeItem, cakeItems, parfratIngs, donutIngs,
 * showTray, meshOut and cakeTray have no callers in this class, and each one continues its flow's
 * chain when invoked.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using TouchScript.Gestures;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using tk2dRuntime.TileMap;

/// <summary>
/// Drives the whole kitchen scene. GameManager.Instance.foodSelectionCount picks the flow: 1
/// milkshake, 2 donut, 3 parfait, 4 cake. Each step starts the next one from a tween or Invoke
/// callback, so the order of calls below is the order the player sees.
/// </summary>
public class s2_Kitchen : MonoBehaviour {
	/// <summary>
	/// Roots of the four per-treat object groups; selectItem leaves exactly one active.
	/// GameObject.Find skips inactive objects, so same-named objects in the other groups are never
	/// matched by the name lookups below.
	/// </summary>
	public GameObject ingSet1;
	public GameObject ingSet2;
	public GameObject ingSet3;
	public GameObject ingSet4;
	/// <summary>
	/// Each flag is set by tapDoors when door n opens. Update reads them to arm the first drag of
	/// the current flow.
	/// </summary>
	bool check1 = false;
	bool check2 = false;
	bool check3 = false;
	bool check4 = false;
	/// <summary>
	/// Guard that lets Update's arming block run once instead of every frame. It is shared by all
	/// four flows because only one flow runs per scene load.
	/// </summary>
	bool checkALL = false;
	/// <summary>
	/// Draggable ingredients for the milkshake, cake and parfait flows. The drop handlers remove
	/// each used ingredient, so a list always holds what is still left to add.
	/// </summary>
	public List<GameObject> set1Ings;
	public List<GameObject> set2Ings;
	public List<GameObject> set3Ings;
	public List<GameObject> set4Ings;
	/// <summary>
	/// Step counter shared by the milkshake, cake and parfait flows. Each flow's "next" method
	/// increments it and compares it with its own limit: above 2 for milkshake, above 3 for cake,
	/// above 6 for parfait.
	/// </summary>
	int ingCount = 0;
	/// <summary>
	/// The ingredient currently being animated. The drop handlers set it, and later callbacks read
	/// it to fade it out or to pick a branch. The drop handlers also strip dragging from the other
	/// ingredients, so it is not replaced while its chain runs.
	/// </summary>
	GameObject ingCheck;
	int popupItemsCount=0;
	/// <summary>
	/// Name of the parfait ingredient dropped last. popupItemsDim appends "_a" to it to find the
	/// matching popup icon, and openJarCover uses it to find the jar.
	/// </summary>
	string parfraitFoodItems;

	/// <summary>
	/// Set by tapCream and tapSprinkle. Once both are true, Update enables the done button a single
	/// time, guarded by decorCheckAll.
	/// </summary>
	bool decorCheck1 = false;
	bool decorCheck2 = false;
	bool decorCheckAll = false;

	void Start () {

		// Forces a 3:2 camera aspect regardless of the device screen.
		Camera.main.aspect = 1.5f;
		// Repeats the field initialisers and also clears cakeCheck. That flag lives on GameManager
		// rather than on this component, so a fresh instance of this component would not clear it
		// on its own.
		check1 = false;
		check2 = false;
		check3 = false;
		check4 = false;
		checkALL = false;
		ingCount = 0;
		ingCheck = null;
		popupItemsCount = 0;
		decorCheck1 = false;
		decorCheck2 = false;
		decorCheckAll = false;
		GameManager.Instance.cakeCheck = false;

		// Intro chain: "layer" fades to opaque (0.7 s), then Base pops in (0.7 s), then the four
		// items pop in, and only then are their buttons enabled.
		GameObject.Find ("layer").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 0.7f).OnComplete (() => {
			showPopup ();
		});
	}

	/// <summary>
	/// Shows exp4 after 1 s, exp5 3 s later and exp2 4 s after that, then starts a fresh copy of
	/// itself, giving an 8 s cycle. Nothing in this class stops it; Unity ends it only when this
	/// object is disabled or destroyed.
	/// </summary>
	IEnumerator expressionChange(){
		yield return new WaitForSeconds(1);
		GameObject.Find("expression").GetComponent<SpriteRenderer>().sprite = Resources.Load <Sprite>("2 Mood Meter/olds Exp/exp4");
		yield return new WaitForSeconds(3);
		GameObject.Find("expression").GetComponent<SpriteRenderer>().sprite = Resources.Load <Sprite>("2 Mood Meter/olds Exp/exp5");
		yield return new WaitForSeconds(4);
		GameObject.Find("expression").GetComponent<SpriteRenderer>().sprite = Resources.Load <Sprite>("2 Mood Meter/olds Exp/exp2");
		StartCoroutine(expressionChange());
	}

	void showPopup(){
		GameObject.Find ("Base").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetEase(Ease.OutSine).OnComplete(()=>{
			items();
		});
	}

	/// <summary>
	/// Delays of 0.1, 0.3, 0.5 and 0.7 s with 0.7 s tweens make item4 finish last, at 1.4 s. Its
	/// OnComplete is therefore the moment all four items are full size.
	/// </summary>
	void items(){
		GameObject.Find ("item1").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (0.1f).SetEase(Ease.OutElastic);
		GameObject.Find ("item2").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (0.3f).SetEase(Ease.OutElastic);
		GameObject.Find ("item3").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (0.5f).SetEase(Ease.OutElastic);
		GameObject.Find ("item4").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (0.7f).SetEase(Ease.OutElastic).OnComplete (() => {
			itemSelection();
		});
	}

	/// <summary>
	/// Buttons and animators are switched on only here, after item4 has finished growing. Loop
	/// bounds 1 to 4 match item1 to item4.
	/// </summary>
	void itemSelection(){
		for (int i = 1; i <5; i++) {
			GameObject.Find ("item" + i).GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("item" + i).GetComponent<Animator> ().enabled = true;
		}
	}

	/// <summary>
	/// num is expected to be 1 to 4 (item1 to item4). It is stored first, because cabinetBtns and
	/// Update branch on GameManager.Instance.foodSelectionCount. With any other value, Find returns
	/// null for "item"+num, and the GetComponent call on it throws before any ingredient group is
	/// switched.
	/// </summary>
	void selectItem(int num){
		GameManager.Instance.foodSelectionCount = num;
		// Every item fades to half alpha and loses its button and animator, so no second choice
		// can be made. The chosen item then gets its own tween toward full alpha.
		for (int i = 1; i <5; i++) {
			GameObject.Find ("item" + i).GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0.5f), 0.7f);
			GameObject.Find("item"+i).GetComponent<tk2dButton>().enabled = false;
			GameObject.Find ("item" + i).GetComponent<Animator> ().enabled = false;
		}

		GameObject.Find ("item" + num).GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 0.7f);
		// The 0.7 s delay lets the 0.7 s colour tweens finish before Base shrinks. Its completion
		// hands off to dimLayer and then to cabinetBtns.
		GameObject.Find ("Base").transform.DOScale (new Vector3 (0, 0, 1), 0.7f).SetDelay (0.7f).SetEase (Ease.OutSine).OnComplete (() => {
			dimLayer();
		});

		// The four blocks are mutually exclusive; for example, num 3 leaves only ingSet3 active.
		if (num == 1) {
			ingSet1.SetActive (true);
			ingSet2.SetActive (false);
			ingSet3.SetActive (false);
			ingSet4.SetActive (false);
		}

		if (num == 2) {
			ingSet1.SetActive (false);
			ingSet2.SetActive (true);
			ingSet3.SetActive (false);
			ingSet4.SetActive (false);
		}

		if (num == 3) {
			ingSet1.SetActive (false);
			ingSet2.SetActive (false);
			ingSet3.SetActive (true);
			ingSet4.SetActive (false);
		}

		if (num == 4) {
			ingSet1.SetActive (false);
			ingSet2.SetActive (false);
			ingSet3.SetActive (false);
			ingSet4.SetActive (true);
		}

		// Every call starts another expression loop, and none of the loops is ever stopped by this
		// class.
		StartCoroutine (expressionChange ());
	}

	/// <summary>
	/// Reverses the fade-in from Start over 0.5 s, then unlocks the cabinet doors for the chosen
	/// treat.
	/// </summary>
	void dimLayer(){
		GameObject.Find ("layer").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0f), 0.5f).OnComplete (() => {
			cabinetBtns();
		});
	}

	/// <summary>
	/// Which doors unlock depends on the treat: milkshake opens doors 1-3, donut opens 1-2, cake
	/// opens 1, 2 and 4. The parfait first shows its ingredient popup, and showDoors unlocks all
	/// four afterwards. Update waits for the same door sets.
	/// </summary>
	void cabinetBtns(){
		// Unlocking a door means three things: enabling its tk2dButton, making its arrow opaque
		// and starting the arrow's animator. tapDoors undoes all three for the tapped door.
		if (GameManager.Instance.foodSelectionCount == 1) {
			for (int i = 1; i < 4; i++) {
				GameObject.Find ("door" + i).GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("arrw"+i).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				GameObject.Find ("arrw" + i).GetComponent<Animator> ().enabled = true;
			}
		}

		if (GameManager.Instance.foodSelectionCount == 4) {
			// The loop covers doors 1 and 2 only, and door 4 is added explicitly below, so door 3
			// stays locked for the cake.
			for (int i = 1; i < 3; i++) {
				GameObject.Find ("door" + i).GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("arrw"+i).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				GameObject.Find ("arrw" + i).GetComponent<Animator> ().enabled = true;
			}

			GameObject.Find ("door4").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("arrw4").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("arrw4").GetComponent<Animator> ().enabled = true;
		}

		if (GameManager.Instance.foodSelectionCount == 3) {
			// Parfait doors open only at the end of this chain: the popup bounces in,
			// showPopupItems grows six icons, and showDoors then unlocks all four doors.
			GameObject.Find ("popup").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetEase(Ease.OutBounce).OnComplete(()=>{
				showPopupItems();
			});
		}

		if (GameManager.Instance.foodSelectionCount == 2) {
			for (int i = 1; i < 3; i++) {
				GameObject.Find ("door" + i).GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("arrw"+i).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				GameObject.Find ("arrw" + i).GetComponent<Animator> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// num is 1 to 4. The door is locked again, its arrow is hidden and the matching "hit" particle
	/// plays. Doors 1 and 2 swap to an open sprite on the same object. Doors 3 and 4 instead
	/// cross-fade: a separate open-door object becomes opaque and the closed one becomes
	/// transparent.
	/// </summary>
	void tapDoors(int num){
		GameObject.Find ("door" + num).GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("arrw"+num).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("arrw" + num).GetComponent<Animator> ().enabled = false;
		GameObject.Find ("hit" + num).GetComponent<ParticleSystem> ().Play ();
		if (num == 1 || num == 2) {
			GameObject.Find ("door" + num).GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("3 Kitchen/Kitchen/Front Cabinets/Door Open");
			if(num == 1){
				// The flag is only read by Update, so the next drag is armed on the following
				// frame, not inside this call.
				check1 = true;
			}

			if(num == 2){
				check2 = true;
			}
		}

		if (num == 3) {
			GameObject.Find ("Door Open").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("door3").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			check3 = true;
		}

		if (num == 4) {
			GameObject.Find ("Door Open2").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("door4").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			check4 = true;
		}
	}

	/// <summary>
	/// Milkshake drop handler. The dropped ingredient is removed from set1Ings first, so the loop
	/// touches only the ones left. Each of those loses s2_drag, its BoxCollider and its pulse
	/// tween, leaving just the dropped ingredient in play. Example: with ing1, ing2 and ing3
	/// listed, dropping ing2 leaves ing1 and ing3 inert until nextMilkshakeIngs re-adds s2_drag to
	/// them.
	/// </summary>
	public void removeItem(GameObject ing){
		ingCheck = ing;
		set1Ings.Remove (ing);
		for (int i = 0; i <set1Ings.Count; i++) {
			GameObject obj = set1Ings[i];
			if (set1Ings.Contains (obj)) {
				Debug.Log ("Leave it ");
				Destroy (obj.GetComponent<s2_drag> ());
				Destroy (obj.GetComponent<BoxCollider> ());
				obj.transform.DOKill ();
			}
		}

		// The branches compare the dropped object with the active object of each name. Every chain
		// ends in nextMilkshakeIngs: ing1 tilts 61° and pours milk, ing2 fades at once, and ing3
		// tilts 106° and drops scoops.
		if (ing == GameObject.Find ("ing1")) {
			ing.transform.DORotate (new Vector3(0,0,61), 0.7f, RotateMode.Fast).SetEase (Ease.InOutElastic).OnComplete (() => {
				playMilkAnim();
			});
		}

		if (ing == GameObject.Find ("ing2")) {
			ingCheck.GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.7f).OnComplete (() => {
				nextMilkshakeIngs ();
			});
		}

		if (ing == GameObject.Find ("ing3")) {
			ing.transform.DORotate (new Vector3(0,0,106), 0.7f, RotateMode.Fast).SetEase (Ease.Linear).OnComplete (() => {
				dropScoops();
			});
		}
	}

	/// <summary>
	/// The scoops become visible and slide down over 0.7 s. Their fades start 0.2 s in, so they
	/// vanish as they land. Only scoop3's slide completion continues the chain.
	/// </summary>
	void dropScoops(){
		for (int i =1; i <4; i ++) {
			GameObject.Find ("scoop"+i).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		}

		GameObject.Find ("scoop1").transform.DOLocalMove (new Vector3 (0.43f, 0, 106), 0.7f).SetEase (Ease.Linear);
		GameObject.Find ("scoop2").transform.DOLocalMove (new Vector3 (0.48f, 0, 106), 0.7f).SetEase (Ease.Linear);
		GameObject.Find ("scoop3").transform.DOLocalMove (new Vector3 (0.43f, 0, 106), 0.7f).SetEase (Ease.Linear).OnComplete(()=>{
			GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			scoopGlass();
		});
		GameObject.Find ("scoop1").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.7f).SetDelay (0.2f).SetEase (Ease.Linear);
		GameObject.Find ("scoop2").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.7f).SetDelay (0.2f).SetEase (Ease.Linear);
		GameObject.Find ("scoop3").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.7f).SetDelay (0.2f).SetEase (Ease.Linear);
	}

	/// <summary>
	/// ingCheck is the tilted ing3 here. It fades out before the step is counted.
	/// </summary>
	void scoopGlass(){
		ingCheck.GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.7f).OnComplete (() => {
			nextMilkshakeIngs ();
		});
	}

	/// <summary>
	/// The milk stream stays visible for 1.5 s. Invoke finds stopMilk by its string name, so
	/// renaming that method silently breaks this step.
	/// </summary>
	void playMilkAnim(){
		GameObject.Find ("milkanim").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("milkanim").GetComponent<Animator> ().enabled = true;
		Invoke ("stopMilk", 1.5f);
	}

	void stopMilk(){
		GameObject.Find ("milkanim").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("milkanim").GetComponent<Animator> ().enabled = false;

		GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		ingCheck.GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.7f).OnComplete (() => {
			// Puts "cap" back to 0° before counting the ingredient. nextMilkshakeIngs resets it
			// again in both branches.
			GameObject.Find("cap").transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
			nextMilkshakeIngs ();
		});
	}

	/// <summary>
	/// Worked count from Start's 0: the first and second finished ingredients make ingCount 1 and
	/// 2, and the remaining ones are re-armed. The third makes it 3, which is above 2, so the
	/// blender is unlocked instead.
	/// </summary>
	void nextMilkshakeIngs(){
		ingCount++;
		if (ingCount > 2) {
			print ("tap blender to mix");
			GameObject.Find("cap").transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
			GameObject.Find ("Blender").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("arrw_1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("arrw_1").GetComponent<Animator> ().enabled = true;
			GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		} else {
			GameObject.Find("cap").transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
			GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);

			foreach (GameObject ing in set1Ings) {
				ing.AddComponent<s2_drag>();
				// removeItem's DOKill stops the pulse at whatever scale it had reached. Resetting
				// to 1 first makes the new loop pulse between 1 and 1.1.
				ing.transform.localScale = new Vector3 (1, 1, 1);
				ing.transform.DOScale (new Vector3(1.1f,1.1f,1),0.5f).SetLoops(-1).SetEase (Ease.InOutSine);
			} 
		}
	}

	/// <summary>
	/// The blender hum loops and the shake repeats forever (SetLoops(-1)) until stopShake runs 2 s
	/// later. stopShake kills every DOTween tween on the Blender transform.
	/// </summary>
	void tapBlender(){
		SoundManager.instance.PlayLoop(SoundManager.instance.blenderSound);
		GameObject.Find ("Blender").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("arrw_1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);

		GameObject.Find ("Blender").transform.DOShakePosition (0.3f, new Vector3 (0.1f, 0.1f, 1), 1, 15, false, true).SetLoops(-1).SetEase (Ease.Linear);
		Invoke ("stopShake", 2);
	}

	/// <summary>
	/// After mixing, the empty glass becomes draggable and pulses. showFilledGlass, which has no
	/// caller in this class, then fades in the filled glass and shows the next button.
	/// </summary>
	void stopShake(){
		SoundManager.instance.StopLoop();
		GameObject.Find ("Blender").transform.DOKill ();
		GameObject.Find ("emptyglass").AddComponent<s2_drag> ();
		GameObject.Find ("emptyglass").transform.DOScale (new Vector3 (1.1f, 1.1f, 1), 1f).SetLoops (-1).SetEase (Ease.InOutSine);
		GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
	}

	public void showFilledGlass(){
		GameObject.Find ("filledglass").GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 1.0f).OnComplete (() => {
			nextBtn();
		});
	}

	/// <summary>
	/// Resetting to 0 makes the cake's count independent of any earlier counting. The first
	/// cakeIngredients call, after the tray fades in, then counts 1.
	/// </summary>
	public void showTray(){
		ingCount = 0;
		GameObject.Find ("traya").GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 1.0f).OnComplete (() => {
			cakeIngredients();
		});
	}

	/// <summary>
	/// Traced: showTray brings ingCount to 1 and arms set2Ings. The completions of ing1, ing2 and
	/// ing3 bring it to 2, 3 and 4. At 4, which is above 3, the flour mesh drops instead of the
	/// ingredients being re-armed.
	/// </summary>
	void cakeIngredients(){
		ingCount++;
		if (ingCount > 3) {
			print ("cake ing done");
			dropMesh();
		} else {
			foreach (GameObject ing in set2Ings) {
				ing.AddComponent<s2_drag>();
				ing.transform.localScale = new Vector3 (1, 1, 1);
				ing.transform.DOScale (new Vector3(1.1f,1.1f,1),0.5f).SetLoops(-1).SetEase (Ease.InOutSine);
			} 
		}
	}

	/// <summary>
	/// Cake drop handler, using the same strip-the-others pattern as removeItem. Each branch snaps
	/// the ingredient to a fixed pouring pose and a sorting order so it draws at the right depth
	/// against the bowl layers.
	/// </summary>
	public void cakeItems(GameObject ing){
		ingCheck = ing;
		set2Ings.Remove (ing);
		for (int i = 0; i <set2Ings.Count; i++) {
			GameObject obj = set2Ings[i];
			if (set2Ings.Contains (obj)) {
				Debug.Log ("Leave it ");
				Destroy (obj.GetComponent<s2_drag> ());
				Destroy (obj.GetComponent<BoxCollider> ());
				obj.transform.DOKill ();
			}
		}

		// ing4 is made draggable only by dragFlourBag, after the three liquids are done. Its chain
		// ends in meshDrag rather than cakeIngredients.
		if (ing == GameObject.Find ("ing4")) {
			ing.GetComponent<SpriteRenderer> ().sortingOrder = 28;
			ing.transform.localPosition = new Vector3 (1.24f, 0.24f);
			ing.GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("3 Kitchen/Kitchen/Cake Making/Flour Packet");
			ing.transform.DORotate (new Vector3(0,0,80), 0.7f, RotateMode.Fast).SetEase (Ease.InOutElastic).OnComplete (() => {
				pouringFlourIntoMesh();
			});
		}

		// ing1 fades while layer1 grows in the bowl (0.3 s delay, then 0.7 s). The layer's
		// completion, not the fade, counts the step.
		if (ing == GameObject.Find ("ing1")) {
			ing.GetComponent<SpriteRenderer> ().sortingOrder = 20;
			ing.transform.localPosition = new Vector3 (0.41f, -1.71f);
			ing.GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.7f);
			GameObject.Find("layer1").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (0.3f).OnComplete (() => {
				GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
				SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
				cakeIngredients ();
			});
		}

		// The milk carton tilts 72°, and playMilkAnim2 then pours until layer3 is full.
		if (ing == GameObject.Find ("ing2")) {
			ing.GetComponent<SpriteRenderer> ().sortingOrder = 20;
			ing.transform.localPosition = new Vector3 (1.21f, -0.126f);
			ing.transform.DORotate (new Vector3(0,0,72), 0.7f, RotateMode.Fast).SetEase (Ease.InOutElastic).OnComplete (() => {
				GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
				SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
				playMilkAnim2();
			});
		}

		// The oil bottle tilts 72°, and pourOil then runs three 1 s steps that end in
		// cakeIngredients.
		if (ing == GameObject.Find ("ing3")) {
			ing.GetComponent<SpriteRenderer> ().sortingOrder = 26;
			ing.transform.localPosition = new Vector3 (1.18f, -0.165f);
			ing.transform.DORotate (new Vector3(0,0,72), 0.7f, RotateMode.Fast).SetEase (Ease.InOutElastic).OnComplete (() => {
				GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
				SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
				pourOil();
			});
		}
	}

	/// <summary>
	/// Unlike playMilkAnim, the stream lasts as long as layer3 takes to grow (0.3 s delay plus 1 s)
	/// rather than a fixed Invoke time.
	/// </summary>
	void playMilkAnim2(){
		GameObject.Find ("milkanim").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("milkanim").GetComponent<Animator> ().enabled = true;
		GameObject.Find("layer3").transform.DOScale (new Vector3 (1, 1, 1), 1.0f).SetDelay (0.3f).OnComplete (() => {
			GameObject.Find("flowers").GetComponent<ParticleSystem>().Play();
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			stopMilk2();
		});
	}

	void stopMilk2(){
		GameObject.Find ("milkanim").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("milkanim").GetComponent<Animator> ().enabled = false;
		// Both the stream and the carton are gone before the ingredient is counted.
		ingCheck.GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.7f).OnComplete (() => {
			GameObject.Find ("flowers").GetComponent <ParticleSystem> ().Play ();
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			cakeIngredients ();
		});
	}

	void pourOil(){
		GameObject.Find ("oilpouring").transform.DOScale (new Vector3 (1, 1, 1), 1.0f).OnComplete (() => {
			showOilLayer();
		});
	}

	void showOilLayer(){
		GameObject.Find ("layer4").transform.DOScale (new Vector3 (1, 1, 1), 1.0f).OnComplete (() => {
			removeOilBottle();
		});
	}

	/// <summary>
	/// The bottle and the ingredient fade together over 1 s. Only the ingredient's fade continues
	/// the chain, so the two must keep the same duration to stay in step.
	/// </summary>
	void removeOilBottle(){
		GameObject.Find ("oilpouring").GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1.0f);
		ingCheck.GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1.0f).OnComplete (() => {
			cakeIngredients();
		});
	}

	void dropMesh(){
		// The mesh bounces into place over the bowl before the flour bag can be dragged to it.
		GameObject.Find("flourmesh").transform.DOLocalMove(new Vector3(0.92f,-0.24f,1),0.7f).SetEase(Ease.OutBounce).OnComplete(()=>{
			dragFlourBag();
		});
	}

	void dragFlourBag(){
		GameObject.Find ("ing4").AddComponent<s2_drag> ();
		// Resets scale so the 1 s pulse runs between 1 and 1.1.
		GameObject.Find ("ing4").transform.localScale = new Vector3 (1, 1, 1);
		GameObject.Find ("ing4").transform.DOScale (new Vector3(1.1f,1.1f,1),1f).SetLoops(-1).SetEase (Ease.InOutSine);
	}

	void pouringFlourIntoMesh(){
		print ("do here mesh drag");
		// The flour particles play only while "flour" grows (0.3 s delay plus 1.5 s) and stop in
		// that tween's callback.
		GameObject.Find ("flourpar").GetComponent<ParticleSystem>().Play();
		GameObject.Find("flour").transform.DOScale(new Vector3(1,1,1),1.5f).SetDelay(0.3f).OnComplete(()=>{
			GameObject.Find ("flourpar").GetComponent<ParticleSystem>().Stop();
			removeFlourBag();
		});
	}

	void removeFlourBag(){
		ingCheck.GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1.0f).OnComplete (() => {
			dragMesh();
		});
	}

	void dragMesh(){
		// meshDrag, not s2_drag, handles this drag. meshOut has no caller here.
		GameObject.Find ("flourmesh").AddComponent<meshDrag> ();
		GameObject.Find ("flourmesh").transform.DOScale (new Vector3 (1.1f, 1.1f, 1), 1f).SetLoops (-1).SetEase (Ease.InOutSine);
	}

	public void meshOut(){
		// The mesh slides off to local x = -7 after 0.3 s, and the beater is brought in next.
		GameObject.Find("flourmesh").transform.DOLocalMove(new Vector3(-7f,-0.24f,1),1).SetDelay(0.3f).SetEase(Ease.InOutElastic).OnComplete(()=>{
			GameObject.Find ("flowers").GetComponent <ParticleSystem> ().Play ();
			GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			showBeater();
		});
	}

	void showBeater(){
		GameObject.Find ("Beater").transform.DOLocalMove (new Vector3 (0.47f, -0.56f, 1), 1f).SetEase (Ease.OutBounce).OnComplete (() => {
			beaterBtn();
		});
	}

	void beaterBtn(){
		// arrw_1 is reused here as the beater's arrow after it served the blender.
		GameObject.Find ("Beater").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("arrw_1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("arrw_1").GetComponent<Animator> ().enabled = true;
	}

	void tapBeater(){
		SoundManager.instance.PlayLoop(SoundManager.instance.beaterSound);
		GameObject.Find ("Beater").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("arrw_1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("arrw_1").GetComponent<Animator> ().enabled = false;


		// The shake uses iTween rather than DOTween, so DOKill would not stop it. finalMixing ends
		// it with iTween.Stop.
		iTween.ShakePosition(GameObject.Find ("Beater"), iTween.Hash("x", -0.03f, "y", 0.03f, "time", .5f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.loop));
		StartCoroutine (finalMixing ());
	}

	/// <summary>
	/// Each step adds 0.1 × deltaTime × 2 to layer5's alpha. The 0.001 s wait resumes on the next
	/// frame, so alpha rises by about 0.2 per second. At 60 fps that is about 0.0033 per frame,
	/// roughly 5 s from 0 to 1. If layer5 already has alpha 1 or more, the loop is skipped.
	/// </summary>
	IEnumerator finalMixing(){
		yield return new WaitForSeconds (0.5f);
		while(GameObject.Find("layer5").GetComponent<SpriteRenderer>().color.a < 1){
			GameObject.Find ("layer5").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, GameObject.Find ("layer5").GetComponent<SpriteRenderer> ().color.a + 0.1f * Time.deltaTime * 2);
			yield return new WaitForSeconds (0.001f);
		}

		iTween.Stop (GameObject.Find ("Beater"));
		SoundManager.instance.StopLoop();
		// Hides layer1 to layer4, leaving only the mixed batter layer.
		for (int i = 1; i < 5; i++) {
			GameObject.Find ("layer" + i).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
		GameObject.Find ("flowers").GetComponent <ParticleSystem> ().Play ();
		GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("Beater").GetComponent<SpriteRenderer>().DOColor(new Color (1, 1, 1, 0), 1).OnComplete(()=>{
			showOven();
		});
		print ("finish");
	}

	void showOven(){
		// The oven door becomes the next button and arrw_3 points at it.
		GameObject.Find ("ovendoorclose").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("arrw_3").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("arrw_3").GetComponent<Animator> ().enabled = true;
	}

	void tapOvenBtn(){
		GameObject.Find ("ovendoorclose").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("arrw_3").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("arrw_3").GetComponent<Animator> ().enabled = false;
		// The closed-door sprite is swapped for the open one, and arrw_2 marks the next target.
		GameObject.Find ("ovendoorclose").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("ovendooropen").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("arrw_2").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("arrw_2").GetComponent<Animator> ().enabled = true;

		GameObject.Find ("traya").AddComponent<s2_drag> ();
		GameObject.Find ("traya").transform.DOScale (new Vector3 (1.1f, 1.1f, 1), 1f).SetLoops (-1).SetEase (Ease.InOutSine);
		// Sets the shared cake flag; this class clears it only in Start. cakeTray, the next step,
		// has no caller here.
		GameManager.Instance.cakeCheck = true;
	}

	public void cakeTray(GameObject tray){
		// The tray bounces into the oven, and then the oven hum starts looping until bakedCake
		// stops it.
		tray.transform.DOLocalMove (new Vector3 (3.05f, -1.0f, 1), 1f).SetEase (Ease.OutBounce).OnComplete (() => {
			GameObject.Find ("flowers").GetComponent <ParticleSystem> ().Play ();
			GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
			SoundManager.instance.PlayLoop(SoundManager.instance.ovenSound);
			doorCloses();
		});
	}

	void doorCloses(){
		GameObject.Find ("ovendooropen").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("ovendoorclose").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("baking").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("baking").GetComponent<Animator> ().enabled = true;
		// Baking lasts 3 s. Invoke finds bakedCake by its string name.
		Invoke ("bakedCake", 3f);
	}

	void bakedCake(){
		SoundManager.instance.StopLoop();
		GameObject.Find ("ovendooropen").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("ovendoorclose").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("baking").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("baking").GetComponent<Animator> ().enabled = false;

		GameObject.Find ("baked").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("traya").AddComponent<s2_drag> ();
		// Resets the scale left by the earlier pulse from tapOvenBtn before starting a new pulse.
		GameObject.Find ("traya").transform.localScale = new Vector3 (1, 1, 1);
		GameObject.Find ("traya").transform.DOScale (new Vector3(1.1f,1.1f,1),1f).SetLoops(-1).SetEase (Ease.InOutSine);

		// Besides its tk2dButton, which tapOvenBtn disabled, the oven door's collider is also
		// turned off now.
		GameObject.Find ("ovendoorclose").GetComponent<BoxCollider> ().enabled = false;

		GameObject.Find ("flowers").GetComponent <ParticleSystem> ().Play ();
		GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
	}

	void showPopupItems(){
		// Icons start 0.2 s apart with different target scales. ing6_a starts last (1.1 s delay)
		// and finishes at 1.8 s, and only then are the doors unlocked.
		GameObject.Find ("ing1_a").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (0.1f).SetEase(Ease.OutElastic);
		GameObject.Find ("ing2_a").transform.DOScale (new Vector3 (0.7f, 0.7f, 1), 0.7f).SetDelay (0.3f).SetEase(Ease.OutElastic);
		GameObject.Find ("ing3_a").transform.DOScale (new Vector3 (0.5f, 0.5f, 1), 0.7f).SetDelay (0.5f).SetEase(Ease.OutElastic);
		GameObject.Find ("ing4_a").transform.DOScale (new Vector3 (0.7f, 0.7f, 1), 0.7f).SetDelay (0.7f).SetEase(Ease.OutElastic);
		GameObject.Find ("ing5_a").transform.DOScale (new Vector3 (0.6f, 0.6f, 1), 0.7f).SetDelay (0.9f).SetEase(Ease.OutElastic);
		GameObject.Find ("ing6_a").transform.DOScale (new Vector3 (0.6f, 0.6f, 1), 0.7f).SetDelay (1.1f).SetEase(Ease.OutElastic).OnComplete(()=>{
			showDoors();
		});
	}

	void showDoors(){
		for (int i = 1; i < 5; i++) {
			 GameObject.Find ("door" + i).GetComponent<tk2dButton>().enabled = true;
			GameObject.Find ("arrw"+i).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("arrw" + i).GetComponent<Animator> ().enabled = true;
		}
	}

	/// <summary>
	/// The calls made before ingCount exceeds 6 re-arm every remaining set3Ings entry;
	/// popupItemsDim makes one such call after each ingredient. The call that brings ingCount to 7
	/// fades glassa, its children, ing1 and ing2, then reveals "parfrait".
	/// </summary>
	public void parfraitItems(){
		ingCount++;
		if (ingCount > 6) {
			print ("ingredients added for parfrait");
			GameObject.Find("glassa").GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,0),1);
			for (int i = 0; i <GameObject.Find("glassa").transform.childCount; i ++) {
				GameObject.Find("glassa").transform.GetChild(i).GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,0),1);
			}

			// The loop covers ing1 and ing2 only, the two ingredients that parfratIngs slides into
			// the glass without fading them out.
			for (int i = 1; i <3; i ++) {
				GameObject.Find("ing"+i).GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,0),1);
			}
			GameObject.Find("parfrait").GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,1),0.7f).OnComplete(()=>{
				shownext();
			});
		} else {
			foreach (GameObject ing in set3Ings) {
				ing.AddComponent<s2_drag>();
				ing.transform.localScale = new Vector3 (1, 1, 1);
				ing.transform.DOScale (new Vector3(1.1f,1.1f,1),0.5f).SetLoops(-1).SetEase (Ease.InOutSine);
			} 
		}
	}

	/// <summary>
	/// Parfait drop handler, using the same strip-the-others pattern as removeItem, plus recording
	/// the ingredient's name. ing5, ing6 and ing4 tilt and go to pourMilk. ing1 and ing2 slide into
	/// the glass and go straight to popupItemsDim. ing3 tilts -99° and opens its jar.
	/// </summary>
	public void parfratIngs(GameObject ing){
		ingCheck = ing;
		parfraitFoodItems = ing.name;
		set3Ings.Remove (ing);
		for (int i = 0; i <set3Ings.Count; i++) {
			GameObject obj = set3Ings[i];
			if (set3Ings.Contains (obj)) {
				Debug.Log ("Leave it ");
				Destroy (obj.GetComponent<s2_drag> ());
				Destroy (obj.GetComponent<BoxCollider> ());
				obj.transform.DOKill ();
			}
		}

		if (ing == GameObject.Find ("ing5")) {
			ing.GetComponent<SpriteRenderer> ().sortingOrder = 26;
			ing.transform.localPosition = new Vector3 (1.31f, 0.23f);
			ing.transform.DORotate (new Vector3(0,0,80), 0.7f, RotateMode.Fast).SetEase (Ease.InOutElastic).OnComplete (() => {
				pourMilk();
			});
		}

		if (ing == GameObject.Find ("ing6")) {
			ing.GetComponent<SpriteRenderer> ().sortingOrder = 26;
			ing.transform.localPosition = new Vector3 (0.02f, -0.27f);
			ing.transform.DORotate (new Vector3(0,0,-40), 0.7f, RotateMode.Fast).SetEase (Ease.InOutElastic).OnComplete (() => {
				pourMilk();
			});
		}

		if (ing == GameObject.Find ("ing1")) {
			ing.GetComponent<SpriteRenderer> ().sortingOrder = 25;
			ing.transform.localPosition = new Vector3 (0.83f, -0.13f);
			ing.transform.DOLocalMove(new Vector3(0.66f,-0.72f,1),0.5f).SetEase(Ease.Linear).SetDelay(0.2f).OnComplete(()=>{
				popupItemsDim();
			});
		}

		if (ing == GameObject.Find ("ing2")) {
			ing.GetComponent<SpriteRenderer> ().sortingOrder = 26;
			ing.transform.localPosition = new Vector3 (0.83f, -0.13f);
			ing.transform.DOLocalMove(new Vector3(0.66f,-0.72f,1),0.5f).SetEase(Ease.Linear).SetDelay(0.2f).OnComplete(()=>{
				popupItemsDim();
			});
		}

		if (ing == GameObject.Find ("ing4")) {
			ing.GetComponent<SpriteRenderer> ().sortingOrder = 26;
			// Keeps both child sprites (orders 29 and 28) drawn above the body at 26.
			ing.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 29;
			ing.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 28;
			ing.transform.localPosition = new Vector3 (1.18f, -0.18f);
			ing.transform.DORotate (new Vector3(0,0,40), 0.7f, RotateMode.Fast).SetEase (Ease.InOutElastic).OnComplete (() => {
				pourMilk();
			});
		}

		if (ing == GameObject.Find ("ing3")) {
			ing.GetComponent<SpriteRenderer> ().sortingOrder = 26;
			ing.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 27;
			ing.transform.localPosition = new Vector3 (0.12f, -0.05f);
			ing.transform.DORotate (new Vector3(0,0,-99), 0.7f, RotateMode.Fast).SetEase (Ease.InOutElastic).OnComplete (() => {
				openJarCover();
			});
		}
	}

	/// <summary>
	/// Branches on ingCheck identity. ing5 and ing6 run a 2 s stream through Invoke, while ing4's
	/// length is set by its 0.5 s cream tweens.
	/// </summary>
	void pourMilk(){
		
		if (ingCheck == GameObject.Find ("ing5")) {
			GameObject.Find ("milkanim").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("milkanim").GetComponent<Animator> ().enabled = true;
			Invoke ("stopPourMilk", 2f);
		}

		if (ingCheck == GameObject.Find ("ing6")) {
			GameObject.Find ("yogurtanim").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("yogurtanim").GetComponent<Animator> ().enabled = true;
			Invoke ("stopPourMilk", 2f);
		}

		if (ingCheck == GameObject.Find ("ing4")) {
			// Moving the first child under glassa keeps it out of the bag's fade in stopPourMilk,
			// and the final fade in parfraitItems then includes it as a glassa child.
			ingCheck.transform.GetChild (0).transform.parent = GameObject.Find ("glassa").transform;
			GameObject.Find ("cream").transform.DORotate (new Vector3 (0, 0, 0),0.5f, RotateMode.Fast).SetEase(Ease.Linear);
			GameObject.Find ("cream").transform.DOLocalMove (new Vector3 (0,0.274f,1), 0.5f).SetEase(Ease.Linear).OnComplete (() => {
				stopPourMilk();
			});
		}
	}

	/// <summary>
	/// Shared end step for ing5, ing6, ing4, pourYogurt and the ing3 jar (reached via dropCookies).
	/// Every path fades ingCheck and then dims its popup icon.
	/// </summary>
	void stopPourMilk(){
		GameObject.Find ("flowers").GetComponent<ParticleSystem>().Play();
		GameObject.Find("emoji").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		if (ingCheck == GameObject.Find ("ing5")) {
			GameObject.Find ("milkanim").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("milkanim").GetComponent<Animator> ().enabled = false;
		}

		if (ingCheck == GameObject.Find ("ing6")) {
			GameObject.Find ("yogurtanim").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("yogurtanim").GetComponent<Animator> ().enabled = false;
		}

		if (ingCheck == GameObject.Find ("ing4")) {
			// Because pourMilk moved the first child into glassa, index 0 now refers to the bag's
			// former second child.
			ingCheck.transform.GetChild (0).GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.5f);
		}

		ingCheck.GetComponent <SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1.0f).OnComplete (() => {
			popupItemsDim();
		});
	}

	void popupItemsDim(){
		// Example: after ing3, "ing3_a" dims to half alpha to mark it used, and the step is then
		// counted.
		GameObject.Find (parfraitFoodItems + "_a").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0.5f), 0.7f).OnComplete (() => {
			parfraitItems();
		});
	}

	/// <summary>
	/// Same stream as the ing6 branch of pourMilk, but without checking which ingredient is active.
	/// It also ends in stopPourMilk after 2 s.
	/// </summary>
	void pourYogurt(){
		
		GameObject.Find ("yogurtanim").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("yogurtanim").GetComponent<Animator> ().enabled = true;
		Invoke ("stopPourMilk", 2f);
	}
		
	void openJarCover(){
		// Only the ing3 branch leads here, so parfraitFoodItems names the jar. Its first child
		// (the lid) fades while rising to (0.04, 1.17).
		GameObject.Find(parfraitFoodItems).transform.GetChild(0).GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 1.0f);
		GameObject.Find(parfraitFoodItems).transform.GetChild(0).transform.DOLocalMove (new Vector3 (0.04f, 1.17f, 1), 1).SetEase (Ease.Linear).OnComplete (() => {
			dropCookies();
		});
	}

	void dropCookies(){
		// Both cookies appear, then slide with delays of 0.1 and 0.3 s. cookie2 finishes last, at
		// 1.0 s, and hands on to stopPourMilk.
		for (int i =1; i <3; i ++) {
			GameObject.Find ("cookie"+i).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		}

		GameObject.Find ("cookie1").transform.DOLocalMove (new Vector3 (0.115f, 0.24f, 1), 0.7f).SetDelay(0.1f).SetEase (Ease.Linear);
		GameObject.Find ("cookie2").transform.DOLocalMove (new Vector3 (-0.115f, 0.2f, 1), 0.7f).SetDelay(0.3f).SetEase (Ease.Linear).OnComplete(()=>{
			stopPourMilk();
		});
	}

	/// <summary>
	/// This pulse runs between 1 and 0.9, not 1 and 1.1 like the other drags.
	/// </summary>
	public void donutItems(){
		GameObject.Find ("ing1").AddComponent<s2_drag> ();
		GameObject.Find ("ing1").transform.localScale = new Vector3 (1, 1, 1);
		GameObject.Find ("ing1").transform.DOScale (new Vector3(0.9f,0.9f,1),0.7f).SetLoops(-1).SetEase (Ease.InOutSine);
	}
		
	public void donutIngs(GameObject ing){
		// The dropped donut is drawn at order 25, eased to scale 1 and dropped onto (0, 0.05)
		// before the topping popup opens.
		ing.GetComponent<SpriteRenderer>().sortingOrder = 25;
		ing.transform.DOScale(new Vector3(1,1,1),1).SetEase(Ease.Linear);
		ing.transform.DOLocalMove(new Vector3(0,0.05f,1),0.7f).SetDelay(0.2f).SetEase(Ease.OutBounce).OnComplete(()=>{
			showDonutPopup();
		});
	}

	void showDonutPopup(){
		GameObject.Find ("popupdonut").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetEase(Ease.OutSine).OnComplete(()=>{
			showSprinkles();
		});
	}

	/// <summary>
	/// Seven options start 0.2 s apart. sprinkle3 finishes last, at 2.0 s, and only then are their
	/// buttons enabled.
	/// </summary>
	void showSprinkles(){
		GameObject.Find ("cream1").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (0.1f).SetEase(Ease.OutElastic);
		GameObject.Find ("cream2").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (0.3f).SetEase(Ease.OutElastic);
		GameObject.Find ("cream3").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (0.5f).SetEase(Ease.OutElastic);
		GameObject.Find ("cream4").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (0.7f).SetEase(Ease.OutElastic);
		GameObject.Find ("sprinkle1").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (0.9f).SetEase(Ease.OutElastic);
		GameObject.Find ("sprinkle2").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (1.1f).SetEase(Ease.OutElastic);
		GameObject.Find ("sprinkle3").transform.DOScale (new Vector3 (1, 1, 1), 0.7f).SetDelay (1.3f).SetEase(Ease.OutElastic).OnComplete(()=>{
			sprinkleBtns();
		});
	}

	void sprinkleBtns(){
		for (int i =1; i <5; i ++) {
			GameObject.Find ("cream" + i).GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("cream" + i).GetComponent<Animator> ().enabled = true;
		}

		for (int i =1; i <4; i ++) {
			GameObject.Find ("sprinkle" + i).GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("sprinkle" + i).GetComponent<Animator> ().enabled = true;
		}
	}

	/// <summary>
	/// num picks the sprite file; for example, 3 loads ".../Creams/c3". Repeated taps overwrite
	/// both the preview and creamToppings, so the last tap wins.
	/// </summary>
	void tapCream(int num){
		GameManager.Instance.creamToppings = num;
		decorCheck1 = true;
		GameObject.Find ("donutdecor").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("donutstars").GetComponent <ParticleSystem> ().Play ();
		GameObject.Find ("creamlayer").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("3 Kitchen/Kitchen/Donut Topping/Donut Popup/Creams/c"+num);
		GameObject.Find ("creamlayer").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 0.7f);
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
	}

	/// <summary>
	/// Works like tapCream for the sprinkle layer, but without the donutstars particle.
	/// </summary>
	void tapSprinkle(int num){
		GameManager.Instance.sprinkleToppings = num;
		decorCheck2 =true;
		GameObject.Find ("donutdecor").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("sprinklelayer").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("3 Kitchen/Kitchen/Donut Topping/Donut Popup/Toppings/t"+num);
		GameObject.Find ("sprinklelayer").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 0.7f);
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
	}

	/// <summary>
	/// tapDone locks every option, stops the stars and copies the saved GameManager choices onto
	/// the donut's "cream" and "sprinkle" sprites. The popup then shrinks after 0.5 s, and its
	/// completion calls shownext.
	/// </summary>
	void tapDone(){
		GameObject.Find ("donutstars").GetComponent <ParticleSystem> ().Stop ();
		for (int i =1; i <5; i ++) {
			GameObject.Find ("cream" + i).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("cream" + i).GetComponent<Animator> ().enabled = false;
		}

		for (int i =1; i <4; i ++) {
			GameObject.Find ("sprinkle" + i).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("sprinkle" + i).GetComponent<Animator> ().enabled = false;
		}

		GameObject.Find ("sprinkle").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("3 Kitchen/Kitchen/Donut Topping/Donut Popup/Toppings/t"+GameManager.Instance.sprinkleToppings);
		GameObject.Find ("cream").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite> ("3 Kitchen/Kitchen/Donut Topping/Donut Popup/Creams/c"+ GameManager.Instance.creamToppings);
		GameObject.Find ("sprinkle").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("cream").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("popupdonut").transform.DOScale (new Vector3 (0, 0, 0), 0.7f).SetDelay (0.5f).SetEase(Ease.OutSine).OnComplete(()=>{
			shownext ();
		});
	}
		
	public void shownext(){
		nextBtn ();
	}

	/// <summary>
	/// Shared finish for all flows: end particles, sound and a cheer play, and the next button
	/// slides in.
	/// </summary>
	void nextBtn(){
		GameObject.Find ("endtask").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("endtask").GetComponent<AudioSource>().Play();
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [UnityEngine.Random.Range (0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("next").transform.DOLocalMove (new Vector3 (3.95f, 0.46f, 1), 0.7f).SetEase (Ease.OutBounce).OnComplete (() => {
			nextBtnEffect();
		});

		// Runs at once, alongside the slide tween, not after it.
		TsAdsManager.ShowFb();
	}

	void nextBtnEffect(){
		GameObject.Find("next").GetComponent<LeftArrowEffect> ().enabled = true;
	}


	void next(){
		// Loads the scene at build index 1.
		SceneManager.LoadScene (1);
	}

	void Update () {
		// Re-applies landscape orientation every frame.
		Screen.orientation = ScreenOrientation.Landscape;
		if (GameManager.Instance.foodSelectionCount == 1) {
			// Once doors 1 to 3 are open, all three milkshake ingredients become draggable and
			// pulse.
			if (check1 && check2 && check3 && !checkALL) {
				foreach (GameObject ing in set1Ings) {
					ing.AddComponent<s2_drag> ();
					ing.transform.DOScale (new Vector3 (1.1f, 1.1f, 1), 0.5f).SetLoops (-1).SetEase (Ease.InOutSine);
				} 
				checkALL = true;
			}
		}

		if (GameManager.Instance.foodSelectionCount == 4) {
			// Cake needs doors 1, 2 and 4. Door 3 is never unlocked in that flow.
			if (check1 && check2 && check4 && !checkALL) {
				GameObject.Find ("tray").AddComponent<s2_drag> ();
				GameObject.Find ("tray").transform.DOScale (new Vector3 (1.1f, 1.1f, 1), 1f).SetLoops (-1).SetEase (Ease.InOutSine);
				checkALL = true;
			}
		}

		if (GameManager.Instance.foodSelectionCount == 3) {
			// The parfait glass waits for all four doors.
			if (check1 && check2 && check3 && check4 && !checkALL) {
				GameObject.Find ("glass").AddComponent<s2_drag> ();
				GameObject.Find ("glass").transform.DOScale (new Vector3 (1.1f, 1.1f, 1), 1f).SetLoops (-1).SetEase (Ease.InOutSine);
				checkALL = true;
			}
		}

		if (GameManager.Instance.foodSelectionCount == 2) {
			// The donut plate waits for doors 1 and 2.
			if (check1 && check2 && !checkALL) {
				GameObject.Find ("plate").AddComponent<s2_drag> ();
				GameObject.Find ("plate").transform.DOScale (new Vector3 (1.1f, 1.1f, 1), 1f).SetLoops (-1).SetEase (Ease.InOutSine);
				checkALL = true;
			}
		}

		// The done button appears only after both a cream and a sprinkle have been picked at least
		// once.
		if (decorCheck1 && decorCheck2 && !decorCheckAll) {
			GameObject.Find ("done").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("done").GetComponent<Animator> ().enabled = true;
			decorCheckAll = true;
		}
	}
}
