/*
 * Runs a second matching sequence in which items are matched by dropping objects named after their
 * tags and are then used on Item1. The static Counter sums matches across instances, and at 4
 * Update unlocks Item3 once. The per-instance Count then tracks repeated Item3 dips, each one
 * shrinking Item1's third child, until after four dips NextBtn slides in. Item2 and Item4 pours
 * chain through coroutines: finishing the Item2 pour unlocks Item4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TriggerScene3 : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances and reset in Start, because a static field keeps its last value
    /// across scene loads.
    /// </summary>
    public static int Counter;
    public GameObject RequiredThings;
    public GameObject vinegerSolution;
    public GameObject SlatAndSugerSolution;
    public GameObject SugerPur;
    public GameObject CookerTop;
    public GameObject CookerUpper;
    public ParticleSystem Vinger;
    public ParticleSystem Slat;
    public ParticleSystem Suger;
    public GameObject NextBtn;
    /// <summary>
    /// Per-instance dip count, so only the instance that receives the Item3 dips advances it.
    /// </summary>
    public int Count;
    public GameObject HP;
    public GameObject HB;
    public GameObject handTopopen;
    public ParticleSystem par1;
    public ParticleSystem par2;
    public ParticleSystem par3;
    public AudioSource ParticleSound;

    private void Start()
    {
        Count = 0;
        Counter = 0;    
    }

    private void Update()
    {
        if (Counter == 4)
        {
            GameObject.FindGameObjectWithTag("Item3").GetComponent<BoxCollider2D>().enabled = true;

            HP.SetActive(true);
            // HP loops toward a point 1 unit above Item1, using Item1's position as read when the
            // move starts.
            iTween.MoveTo(HP, iTween.Hash("x", GameObject.FindGameObjectWithTag("Item1").gameObject.transform.position.x, "y", GameObject.FindGameObjectWithTag("Item1").gameObject.transform.position.y + 1.0f, "Time", 1, "easeType", "linear", "loopType", "loop", "delay", 0.01));

            RequiredThings.SetActive(false);

            // Setting 5 at once stops the unlock from repeating on later frames or in other
            // instances.
            Counter = 5;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.name == gameObject.tag)
        {
            Counter++;
            Destroy(col.gameObject);
            gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

            if (gameObject.tag != "Item1")
            {
                gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                // Net collider state after this block: Item3 and Item4 get DragScene3 and end with
                // the collider disabled, since the enable on the next line is undone below, while
                // Item2 gets no drag component and ends with a solid, enabled collider.
                if (gameObject.tag != "Item2")
                {
                    gameObject.AddComponent<DragScene3>();
                    gameObject.GetComponent<BoxCollider2D>().enabled = true;
                }
                
                gameObject.GetComponent<BoxCollider2D>().enabled = false;

                if (gameObject.tag == "Item2")
                {
                    gameObject.GetComponent<BoxCollider2D>().enabled = true;
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    gameObject.transform.GetChild(1).gameObject.SetActive(true);

                }

                if (gameObject.tag == "Item2")
                {
                    par2.Play();
                    ParticleSound.Play();
                }

                if (gameObject.tag == "Item3")
                {
                    par3.Play();
                    ParticleSound.Play();
                }
            }

            if (gameObject.tag == "Item1")
            {
                par1.Play();
                ParticleSound.Play();

                gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
                // Item1's first three children are shown; child 2 is the one that the Item3 dips
                // later shrink.
                GameObject.FindGameObjectWithTag("Item1").transform.GetChild(0).gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("Item1").transform.GetChild(1).gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("Item1").transform.GetChild(2).gameObject.SetActive(true);
                CookerTop.SetActive(true);
                handTopopen.SetActive(true);

            }

            // Matching Item4 hides handTopopen, which the Item1 match showed.
            if(gameObject.tag == "Item4")
            {
                handTopopen.SetActive(false);
                Debug.Log("ooff");
            }

            Debug.Log(Counter);
        }
        
        if(col.gameObject.tag == "Item3")
        {
            Debug.Log("Col wioth spon");
            // A dip counts only when the entering Item3 is solid, that is already matched, and its
            // first child is inactive; each dip activates that child, so another dip needs it
            // deactivated first.
            if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
            {
                Debug.Log("Touichede");
                if (col.gameObject.transform.GetChild(0).gameObject.activeInHierarchy == false)
                {

                    // Scale steps for Item1's child 2: Count 0 gives 0.8, then 0.7, 0.5 and 0.01.
                    // The first dip also swaps HP for HB, which loops toward Item2's x.
                    if (Count == 0)
                    {
                        HP.SetActive(false);
                        HB.SetActive(true);

                        iTween.MoveTo(HB, iTween.Hash("x", GameObject.FindGameObjectWithTag("Item2").gameObject.transform.position.x, "Time", 1, "easeType", "linear", "loopType", "loop", "delay", 0.01));

                        col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        iTween.ScaleTo(GameObject.FindGameObjectWithTag("Item1").transform.GetChild(2).gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                    }

                    if (Count == 1)
                    {
                        iTween.ScaleTo(GameObject.FindGameObjectWithTag("Item1").transform.GetChild(2).gameObject, iTween.Hash("x", 0.7f, "y", 0.7f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                        col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    }

                    if (Count == 2)
                    {

                        iTween.ScaleTo(GameObject.FindGameObjectWithTag("Item1").transform.GetChild(2).gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                        col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    }

                    if (Count == 3)
                    {

                        iTween.ScaleTo(GameObject.FindGameObjectWithTag("Item1").transform.GetChild(2).gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                        col.gameObject.transform.GetChild(0).gameObject.SetActive(true);

                    }

                    // After the fourth dip Count is 4 and NextBtn springs to its fixed spot; any
                    // further dip skips every scale branch but still raises Count and repeats this
                    // move.
                    Count++;
                    if (Count >= 4)
                    {
                        iTween.MoveTo(NextBtn, iTween.Hash("x", 4.374186f, "y", -2.619705f, "Time", 2, "easeType", "spring", "loopType", "none", "delay", 0.01));
                    }

                }
            }
        }

        if (col.gameObject.tag == "Item2")
        {

            Debug.Log(col.gameObject.name);
            // Uses the same solid-collider test as the dips, so only a matched Item2 pours; its
            // drag and collider are turned off before it is moved and tilted into place.
            if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
            {
                
                Suger.Play();
                col.gameObject.GetComponent<DragScene1>().enabled = false;
                col.gameObject.GetComponent<BoxCollider2D>().enabled = false;

                iTween.MoveTo(col.gameObject, iTween.Hash("x", 0.8830502f, "y", -0.2018531f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                iTween.RotateTo(col.gameObject, iTween.Hash("z", -103.66f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));

                StartCoroutine(WaitTime2());


            }

        }

        if (col.gameObject.tag == "Item4")
        {

            Debug.Log(col.gameObject.name);
            if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
            {
                Slat.Play();

                CookerUpper.SetActive(true);
                // Item4 is deactivated as it pours, and its coroutine ends the chain without
                // unlocking anything.
                col.gameObject.SetActive(false);
                StartCoroutine(WaitTime3());
            }

        }


    }

    IEnumerator WaitTime()
    {
        iTween.ScaleTo(vinegerSolution, iTween.Hash("x", 1f, "y", 1f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));

        yield return new WaitForSeconds(5f);

        Vinger.Stop();

        yield return new WaitForSeconds(3f);

        iTween.MoveTo(GameObject.FindGameObjectWithTag("Item3"), iTween.Hash("x", 11f, "y", -0.635743f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
        GameObject.FindGameObjectWithTag("Item2").GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Suger runs for 5 s, then 3 s later (8 s in) Item2 is moved off to x 11 and Item4's collider
    /// is enabled.
    /// </summary>
    IEnumerator WaitTime2()
    {
        iTween.ScaleTo(SugerPur, iTween.Hash("x", 1f, "y", 1f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));

        yield return new WaitForSeconds(5f);

        Suger.Stop();
        yield return new WaitForSeconds(3f);

        iTween.MoveTo(GameObject.FindGameObjectWithTag("Item2"), iTween.Hash("x", 11f, "y", -0.635743f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
        GameObject.FindGameObjectWithTag("Item4").GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// SlatAndSugerSolution and SugerPur grow with the same settings; Slat stops at 5 s and
    /// vinegerSolution is hidden at 7 s.
    /// </summary>
    IEnumerator WaitTime3()
    {
        iTween.ScaleTo(SlatAndSugerSolution, iTween.Hash("x", 1f, "y", 1f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));
        iTween.ScaleTo(SugerPur, iTween.Hash("x", 1f, "y", 1f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));

        yield return new WaitForSeconds(5f);

        Slat.Stop();
        yield return new WaitForSeconds(2f);
        vinegerSolution.SetActive(false);

    }


}
