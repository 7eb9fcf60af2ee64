/*
 * Each instance reacts to objects entering its 2D trigger and advances a fixed sequence of
 * placing, cutting and mixing steps. An entering object whose name equals this object's tag counts
 * as a match. The static Counter tallies matches across all instances, and Update unlocks Item3
 * after four. Later contacts with solid Item3, Item4 and Item2 objects chain together through
 * collider toggles, the PicChange coroutine and a mixing countdown, ending with the next button
 * sliding in.
 */
using UnityEngine;
using System.Collections;

public class TriggerScene5 : MonoBehaviour {

	/// <summary>
	/// Shared by every instance, so each Start resets it and matches on any instance add to one
	/// total.
	/// </summary>
	public static int Counter;
	public GameObject RequiredThings;
	public GameObject NextBtn;
	public int Count;
	public bool Mixing;
	public GameObject CutCocumber;
	public GameObject HC;
	public GameObject HK;
	public GameObject KCC;
	public ParticleSystem par1;
	public ParticleSystem par2;
	public ParticleSystem par3;
	public ParticleSystem par4;
	public AudioSource ParticleSound;
	/// <summary>
	/// Seconds of Item2 contact needed to finish mixing; it is only ever decreased.
	/// </summary>
	public float timeLeft = 5.0f;

	// Use this for initialization
	void Start () {
		Mixing = false;
		Count = 0;
			Counter = 0;

	}
	
	// Update is called once per frame
	void Update () {
		// Setting Counter to 5 afterwards makes this block run only once, after the fourth match.
		if (Counter == 4) {
			GameObject.FindGameObjectWithTag("Item3").GetComponent<BoxCollider2D>().enabled = true;
			HC.SetActive(true);
			// The loop type restarts the one-second slide toward Item1's x until HC is deactivated
			// by a solid Item3 contact.
			iTween.MoveTo(HC, iTween.Hash("x" , GameObject.FindGameObjectWithTag("Item1").gameObject.transform.position.x , "Time" , 1 ,"easeType", "linear", "loopType", "loop" , "delay" , 0.01) );
			RequiredThings.SetActive(false);
			Counter = 5;
		}
			if (Mixing) {
				timeLeft -= Time.deltaTime;
				Debug.Log (timeLeft);
				// With the default 5 seconds at 60 fps, about 300 frames of contact finish the
				// mix; clearing Mixing makes this fire once per contact.
				if (timeLeft < 0) {
					Mixing = false;
					gameObject.transform.GetChild(1).GetComponent<tk2dSpriteAnimator> ().Stop ();
					iTween.MoveTo (NextBtn, iTween.Hash ("x", 4.374186f, "y", -2.619705f, "Time", 2, "easeType", "spring", "loopType", "none", "delay", 0.01));

			}

		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		// For example, an object named Item2 hitting the instance tagged Item2 matches; the
		// visitor is destroyed and this sprite becomes fully opaque white.
		if (col.gameObject.name == gameObject.tag) {
			Counter++;
			Destroy (col.gameObject);
			gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
			if (gameObject.tag != "Item1") {
				// Non-Item1 targets become solid and draggable, and the collider ends disabled; it
				// is re-enabled later by Update for Item3, by the Item3 contact for Item4 and by
				// PicChange for Item2.
				gameObject.GetComponent<BoxCollider2D> ().isTrigger = false;
				gameObject.AddComponent<DragScene5> ();
				gameObject.GetComponent<BoxCollider2D> ().enabled = true;
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				if (gameObject.tag == "Item3") {

					gameObject.transform.GetChild (0).gameObject.SetActive (true);
					gameObject.transform.GetChild (0).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
					gameObject.transform.GetChild (0).transform.parent = null;
					par3.Play ();
					ParticleSound.Play ();
				}
			}
			if (gameObject.tag == "Item1") {
				// Item1 stays a trigger so it keeps reporting later contacts.
				gameObject.GetComponent<BoxCollider2D> ().isTrigger = true;
				par1.Play ();
				ParticleSound.Play ();
			}
			if (gameObject.tag == "Item2") {
				par2.Play ();
				ParticleSound.Play ();
			}
			if (gameObject.tag == "Item4") {
				par4.Play ();
				ParticleSound.Play ();
			}
			Debug.Log (Counter);
		}
		if (col.gameObject.tag == "Item3") {
			
			Debug.Log ("Col wioth spon");
			// Only an Item3 already filled and made solid counts; its drag is removed and its
			// collider disabled so it cannot move or retrigger.
			if (col.gameObject.GetComponent<BoxCollider2D> ().isTrigger == false) {
				HC.SetActive (false);
				col.gameObject.GetComponent<DragScene5> ().enabled=false;
				Destroy (col.gameObject.GetComponent<DragScene5> ());
			
			col.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			// Any receiver except Item2 parks Item3 at a fixed point, straightens it, and loops HK
			// vertically toward Item1's y.
			if (gameObject.tag != "Item2") {
				iTween.MoveTo (col.gameObject, iTween.Hash ("x" , -0.71f , "y" , -1.65f , "Time" , 1 ,"easeType", "linear", "loopType", "none" , "delay" , 0.01) );
				iTween.RotateTo (col.gameObject, iTween.Hash ("z" , 0f , "Time" , 1 ,"easeType", "linear", "loopType", "none" , "delay" , 0.01) );

				HK.SetActive (true);
				iTween.MoveTo (HK, iTween.Hash ("y", GameObject.FindGameObjectWithTag ("Item1").gameObject.transform.position.y, "Time", 1, "easeType", "linear", "loopType", "loop", "delay", 0.01));
			}
			if (gameObject.tag == "Item2") {
				KCC.SetActive (false);
				iTween.MoveTo (col.gameObject, iTween.Hash ("x" , 2.353091f , "y" , -1.758754f , "Time" , 1 ,"easeType", "linear", "loopType", "none" , "delay" , 0.01) );
					iTween.MoveTo (NextBtn, iTween.Hash ("x", 4.374186f, "y", -2.619705f, "Time", 2, "easeType", "spring", "loopType", "none", "delay", 0.01));
			
			}
			Debug.Log ("Touichede");
			// Shrinks Item3's child 1 to zero over five seconds, then enables Item4 for the next
			// step.
			iTween.ScaleTo (col.gameObject.transform.GetChild (1).gameObject, iTween.Hash ("x" , 0f , "y" , 0f , "Time" , 5 ,"easeType", "linear", "loopType", "none" , "delay" , 0.01) );
			GameObject.FindGameObjectWithTag ("Item4").GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
		if (col.gameObject.tag == "Item2") {
			Debug.Log (col.gameObject.name);
			if (col.gameObject.GetComponent<BoxCollider2D> ().isTrigger == false) {
				Mixing = true;
				Debug.Log ("Play mix");
					gameObject.transform.GetChild (1).GetComponent<tk2dSpriteAnimator> ().Play ();
			}
		}
		if (col.gameObject.tag == "Item4") {
			Debug.Log (col.gameObject.name);
			// A solid Item4 starts cutting: sort order 30 draws it above lower orders, Item1 stops
			// taking contacts, and Item4's collider goes off so this runs once.
			if (col.gameObject.GetComponent<BoxCollider2D> ().isTrigger == false) {
				HK.SetActive (false);
				col.gameObject.GetComponent<tk2dSprite> ().SortingOrder = 30;
			
				GameObject.FindGameObjectWithTag("Item1").GetComponent<BoxCollider2D>().enabled = false;

			Debug.Log ("Triger4");
				col.gameObject.GetComponent<Animator> ().enabled = true;
			col.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				CutCocumber.GetComponent<tk2dSpriteAnimator>().Play();
				StartCoroutine (PicChange());
		}
		}
	}

	/// <summary>
	/// After five seconds it stops Item4's animator, straightens Item4 instantly with Time 0 and
	/// moves it to x 11. It then re-arms Item3 with a new DragScene5, because the previous one was
	/// destroyed, loops KCC toward Item2, and makes Item2 an enabled trigger without drag.
	/// </summary>
	IEnumerator PicChange (){
		yield return new WaitForSeconds(5);
		GameObject.FindGameObjectWithTag("Item4").GetComponent<Animator>().enabled = false;
		iTween.RotateTo (GameObject.FindGameObjectWithTag("Item4"), iTween.Hash ("x" , 0f,"y" , 0f, "z" , 0f , "Time" , 0 ,"easeType", "linear", "loopType", "none" , "delay" , 0.01) );
		iTween.MoveTo(GameObject.FindGameObjectWithTag("Item4"), iTween.Hash ( "x" , 11.0f, "y" , -0.635743f, "Time" , 2 ,"easeType", "linear", "loopType", "none" , "delay" , 0.01));
		GameObject.FindGameObjectWithTag("Item3").GetComponent<BoxCollider2D>().enabled = true;
		KCC.SetActive(true);
		iTween.MoveTo(KCC, iTween.Hash("x" , GameObject.FindGameObjectWithTag("Item2").gameObject.transform.position.x , "Time" , 1 ,"easeType", "linear", "loopType", "loop" , "delay" , 0.01) );

		GameObject.FindGameObjectWithTag("Item3").AddComponent<DragScene5>();
		GameObject.FindGameObjectWithTag("Item3").GetComponent<DragScene5>().enabled=true;
		GameObject.FindGameObjectWithTag("Item3").GetComponent<DragScene5>().enabled=true;
		GameObject.FindGameObjectWithTag("Item2").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.FindGameObjectWithTag("Item2").GetComponent<BoxCollider2D>().isTrigger = true;

		Destroy(GameObject.FindGameObjectWithTag("Item2").GetComponent<DragScene5>());
	}

	/// <summary>
	/// Waits eight seconds in two steps, then straightens Item3, moves it to x 11 and enables
	/// Item2's collider.
	/// </summary>
	IEnumerator WaitTime(){
		yield return new WaitForSeconds (5);
		yield return new WaitForSeconds (3);
		iTween.RotateTo (GameObject.FindGameObjectWithTag("Item3"), iTween.Hash ("x" , 0f,"y" , 0f, "z" , 0f , "Time" , 0 ,"easeType", "linear", "loopType", "none" , "delay" , 0.01) );
		iTween.MoveTo(GameObject.FindGameObjectWithTag("Item3"), iTween.Hash ( "x" , 11.0f, "y" , -0.635743f, "Time" , 3 ,"easeType", "linear", "loopType", "none" , "delay" , 0.01));
		GameObject.FindGameObjectWithTag("Item2").GetComponent<BoxCollider2D>().enabled = true;

	}

	IEnumerator WaitTime2 (){
		yield return new WaitForSeconds (5);
		yield return new WaitForSeconds (3);
		iTween.MoveTo(GameObject.FindGameObjectWithTag("Item2"), iTween.Hash ( "x" , 11.0f, "y" , -0.635743f, "Time" , 1 ,"easeType", "linear", "loopType", "none" , "delay" , 0.01));
		GameObject.FindGameObjectWithTag("Item4").GetComponent<BoxCollider2D>().enabled = true;

	}


	IEnumerator WaitTime3 (){
		yield return new WaitForSeconds (2);
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.tag == "Item2") {
			Debug.Log (col.gameObject.name);
			// Removing a solid Item2 pauses mixing; timeLeft is not restored, so a later contact
			// resumes the countdown where it stopped.
			if (col.gameObject.GetComponent<BoxCollider2D> ().isTrigger == false) {
				Debug.Log ("stop mix");
				Mixing = false;

				gameObject.transform.GetChild (1).GetComponent<tk2dSpriteAnimator> ().Stop ();
			}
		}
	}

}
