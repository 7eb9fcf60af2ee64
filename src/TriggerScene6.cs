/*
 * Runs a step-by-step 2D preparation scene in which each tagged drop zone with this component
 * accepts the object whose name matches its own tag. The static Counter is shared by every
 * instance, and when three matching drops have arrived, Update unlocks the Item3 tool and starts a
 * looping hint hand. Later trigger contacts with the Item3, Item2 and Item4 tools advance the
 * sequence, but only once those tools are solid (collider not a trigger). These steps hide hints,
 * tween objects into place, run a timed mixing animation and finally swap in the cut pieces
 * through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;


public class  TriggerScene6 : MonoBehaviour
{

    /// <summary>
    /// Shared by all instances; each matching drop adds one, and Update reacts only when it equals
    /// exactly 3.
    /// </summary>
    public static int Counter;

    public GameObject RequiredThings;

    public GameObject NextBtn;

	public int Count;

	public bool Mixing;

	public GameObject CutCocumber,AfterCut1,AfterCut2, HW ,HK,taptoremove;




	public ParticleSystem par1,par3, par4;


	public AudioSource ParticleSound;

	/// <summary>
	/// Seconds of mixing left. It is counted down only while Mixing is true and is never reset
	/// here, so losing and regaining contact resumes the countdown.
	/// </summary>
	public float timeLeft = 5.0f;

    // Start is called before the first frame update
    void Start()
    {
		Mixing = false;
		Count = 0;
		// Every instance runs Start, so the shared count restarts from zero when the scene loads.
		Counter = 0;

	}

    // Update is called once per frame
    void Update()
    {
	

		if (Counter == 3)
		{

			GameObject.FindGameObjectWithTag("Item3").GetComponent<BoxCollider2D>().enabled = true;

			HW.SetActive(true);



			

			// The loop tween repeatedly moves the hint toward the Item1 object's x position,
			// restarting each time it arrives.
			iTween.MoveTo(HW, iTween.Hash("x", GameObject.FindGameObjectWithTag("Item1").gameObject.transform.position.x, "Time", 1, "easeType", "linear", "loopType", "loop", "delay", 0.01));

			RequiredThings.SetActive(false);

			// Jumping to 5 makes this block run once: later increments continue from 5 upward, so
			// Counter never equals 3 again.
			Counter = 5;
			
		}

		

		if (Mixing)
		{

			timeLeft -= Time.deltaTime;
			Debug.Log(timeLeft);
			// At 60 fps deltaTime is about 0.0167, so the 5 seconds take roughly 300 frames of
			// continuous contact.
			if (timeLeft < 0)
			{
				Mixing = false;
				gameObject.transform.GetChild(1).GetComponent<tk2dSpriteAnimator>().Stop();

				iTween.MoveTo(NextBtn,iTween.Hash("x", 4.374186f, "y", -2.619705f, "Time", 2, "easeType", "spring", "loopType", "none", "delay", 0.01));
			}
		}




	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		// For example, an object named "Item3" entering the zone tagged "Item3" counts as a
		// matching drop.
		if(col.gameObject.name == gameObject.tag)
		{

			Counter++;

			

			Destroy(col.gameObject);

			



			gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

			

			if(gameObject.tag != "Item1")
			{

				// Clearing isTrigger marks the object as a placed tool; the Item3, Item2 and Item4
				// branches below react only to colliders in this state.
				gameObject.GetComponent<BoxCollider2D>().isTrigger = false;

				gameObject.AddComponent<DragScene6>();

				gameObject.GetComponent<BoxCollider2D>().enabled = true;

				// The collider ends up disabled, so the tool cannot be dragged until another step
				// enables it, such as the Counter == 3 block for Item3.
				gameObject.GetComponent<BoxCollider2D>().enabled = false;

				if(gameObject.tag == "Item3")
				{

					gameObject.transform.GetChild(0).gameObject.SetActive(true);

					gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

					// Unparenting the first child leaves it in place when this object is later
					// moved or hidden.
					gameObject.transform.GetChild(0).transform.parent = null;

					par3.Play();

					ParticleSound.Play();


				}

			}




			if (gameObject.tag == "Item1")
			{

				// The Item1 zone stays a trigger so it keeps reporting tools that enter it.
				gameObject.GetComponent<BoxCollider2D>().isTrigger = true;

				par1.Play();

				ParticleSound.Play();






			}

			if (gameObject.tag == "Item4")
			{




				par4.Play();

				

				ParticleSound.Play();

		


			}

			Debug.Log(Counter); 
		}



		

		if (col.gameObject.tag == "Item3")
		{


			Debug.Log("Col wioth spon");

			// A tool still acting as a trigger has not been through the drop step yet and is
			// ignored.
			if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
			{

				HW.SetActive(false);

				col.gameObject.GetComponent<DragScene6>().enabled = false;

				Destroy(col.gameObject.GetComponent<DragScene6>());
				

				col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				
				col.gameObject.GetComponent<MeshRenderer>().enabled = false;

				col.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;

				// Every zone except Item2 sends the tool to one resting pose and hides the hint;
				// the Item2 zone uses another position and brings in the next button.
				if(gameObject.tag != "Item2")
				{

					iTween.MoveTo(col.gameObject, iTween.Hash("x", 0.8068424f, "y", -1.589504f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));

					iTween.RotateTo(col.gameObject, iTween.Hash("z", 0f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));


					HK.SetActive(false);




				}

				if(gameObject.tag == "Item2")
				{

					iTween.MoveTo(col.gameObject, iTween.Hash("x", 2.353091f, "y", -1.758754f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));


					iTween.MoveTo(NextBtn, iTween.Hash("x", 4.374186f, "y", -2.619705f, "Time", 2, "easeType", "spring", "loopType", "none", "delay", 0.01));



				}



				Debug.Log("Touichede");


				// Shrinks the tool's second child to zero scale over 5 seconds.
				iTween.ScaleTo(col.gameObject.transform.GetChild(1).gameObject, iTween.Hash("x", 0f, "y", 0f, "Time", 5, "easeType", "linear", "loopType", "none", "delay", 0.01));

			


				// Unlocks the Item4 tool and restarts the looping hint toward the Item1 object.
				GameObject.FindGameObjectWithTag("Item4").GetComponent<BoxCollider2D>().enabled = true;

				HK.SetActive(true);



				iTween.MoveTo(HK, iTween.Hash("x", GameObject.FindGameObjectWithTag("Item1").gameObject.transform.position.x, "Time", 1, "easeType", "linear", "loopType", "loop", "delay", 0.01));

			}



		}


		if (col.gameObject.tag == "Item2")
		{

			Debug.Log(col.gameObject.name);


			if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
			{


				// Starts the countdown in Update. Contact must last, because OnTriggerExit2D
				// clears Mixing.
				Mixing = true;

				Debug.Log("Play mix");

				

				gameObject.transform.GetChild(1).GetComponent<tk2dSpriteAnimator>().Play();

			}
			
		}

		if(col.gameObject.tag == "Item4")
		{




			Debug.Log(col.gameObject.name);


			if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
			{

			


			HK.SetActive(false);


			// Disabling the Item1 collider stops further trigger events from that zone.
			GameObject.FindGameObjectWithTag("Item1").GetComponent<BoxCollider2D>().enabled = false;


				Debug.Log("Triger4");

			
			col.gameObject.GetComponent<Animator>().enabled = true; 

			StartCoroutine(PicChange());

			}


		}

	}


	/// <summary>
	/// Waits 3 seconds for the Item4 animation, then shows the cut pieces and hides Item3. Item4 is
	/// snapped upright and slid to x 11 over 3 seconds, and 2 seconds later the AfterCut2 button
	/// becomes clickable.
	/// </summary>
	IEnumerator PicChange()
	{

		yield return new WaitForSeconds(3f);

		AfterCut1.SetActive(true);

		AfterCut2.SetActive(true);

		taptoremove.SetActive(true);

		

		GameObject.FindGameObjectWithTag("Item4").GetComponent<Animator>().enabled = false;

		GameObject.FindGameObjectWithTag("Item3").gameObject.SetActive(false);



		iTween.RotateTo(GameObject.FindGameObjectWithTag("Item4"), iTween.Hash("x", 0f, "y", 0f, "z", 0f, "Time", 0, "easeType", "linear", "loopType", "none", "delay", 0.01));
		iTween.MoveTo(GameObject.FindGameObjectWithTag("Item4"), iTween.Hash("x", 11f, "y", -0.635743f, "Time", 3, "easeType", "linear", "loopType", "none", "delay", 0.01));
		yield return new WaitForSeconds(2f);


		AfterCut2.GetComponent<tk2dButton>().enabled = true;

	}


	/// <summary>
	/// After 8 seconds in total, snaps Item3 upright, slides it to x 11 and enables the Item2
	/// collider.
	/// </summary>
	IEnumerator WaitTime()
	{

		yield return new WaitForSeconds(5f);




		yield return new WaitForSeconds(3f);

		iTween.RotateTo(GameObject.FindGameObjectWithTag("Item3"), iTween.Hash("x", 0f, "y", 0f, "z", 0f, "Time", 0, "easeType", "linear", "loopType", "none", "delay", 0.01));
		iTween.MoveTo(GameObject.FindGameObjectWithTag("Item3"), iTween.Hash("x", 11f, "y", -0.635743f, "Time", 3, "easeType", "linear", "loopType", "none", "delay", 0.01));
		GameObject.FindGameObjectWithTag("Item2").GetComponent<BoxCollider2D>().enabled = true;

	}


	/// <summary>
	/// After 8 seconds in total, slides Item2 to x 11 over 1 second and enables the Item4 collider.
	/// </summary>
	IEnumerator WaitTime2()
	{

		yield return new WaitForSeconds(5f);

		

		

		yield return new WaitForSeconds(3f);


		iTween.MoveTo(GameObject.FindGameObjectWithTag("Item2"), iTween.Hash("x", 11f, "y", -0.635743f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));

		GameObject.FindGameObjectWithTag("Item4").GetComponent<BoxCollider2D>().enabled = true;



	}


	/// <summary>
	/// Only waits 2 seconds.
	/// </summary>
	IEnumerator WaitTime3()
	{

		yield return new WaitForSeconds(2f);

	}


	private void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.tag == "Item2")
		{

			Debug.Log(col.gameObject.name);

			if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
			{
				Debug.Log("stop mix");

				// Pauses mixing without resetting timeLeft, so the remaining time carries over to
				// the next contact.
				Mixing = false;

				gameObject.transform.GetChild(1).GetComponent<tk2dSpriteAnimator>().Stop();

			}
		}
	}

}
