/*
 * Runs a drop sequence in which each tagged item is first matched by dropping an object whose name
 * equals its tag, and is then dropped onto the Item1 object to pour. The static Counter is shared
 * by every instance, so matches on different items add up, and at 4 Update unlocks Item3 once.
 * Pours chain through coroutines: the Item3 pour ends by unlocking Item2, the Item2 pour unlocks
 * Item4, and the Item4 pour enables the tk2dButton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TrigeerScene2 : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances count into one total; it keeps its value across scene loads, which
    /// is why Start resets it to 0.
    /// </summary>
    public static int Counter;
    public GameObject RequiredThings;
    public GameObject vinegerSolution;
    public GameObject SlatAndSugerSolution;
    public GameObject SugerPur;
    public GameObject CookerTop;
    public GameObject CookerUpper;
    public GameObject TimmerCan;
    public GameObject ButtonActive;
    public ParticleSystem Vinger;
    public ParticleSystem Slat;
    public ParticleSystem Suger;
    public GameObject NextBtn;
    public GameObject HW;
    public GameObject HR;
    public GameObject HT;
    public ParticleSystem par1;
    public ParticleSystem par2;
    public ParticleSystem par3;
    public AudioSource ParticleSound;

    private void Start()
    {
        Counter = 0;    
    }

    private void Update()
    {
        // Every instance runs this check, but the first one to see 4 sets Counter to 5 in the same
        // frame, so the unlock and the HW animation start only once.
        if (Counter == 4)
        {
            GameObject.FindGameObjectWithTag("Item3").GetComponent<BoxCollider2D>().enabled = true;
            HW.SetActive(true);

            // HW loops along x toward Item1's x, which is read once when the move starts; it keeps
            // looping until the Item3 pour deactivates HW.
            iTween.MoveTo(HW, iTween.Hash("x", GameObject.FindGameObjectWithTag("Item1").gameObject.transform.position.x, "Time", 1, "easeType", "linear", "loopType", "loop", "delay", 0.01));

            RequiredThings.SetActive(false);

            Counter = 5;
        }
    }


    void OnTriggerEnter2D(Collider2D col)
    {

        // A match destroys the entering object and sets this sprite to opaque white.
        if (col.gameObject.name == gameObject.tag)
        {
            Counter++;
            Destroy(col.gameObject);
            gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

            // Matched items other than Item1 get a solid collider, a DragScene1 component and a
            // disabled collider, so they stay inert until a later step enables the collider again;
            // the pour checks below test for that solid collider.
            if (gameObject.tag != "Item1")
            {
                gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                gameObject.AddComponent<DragScene1>();
                gameObject.GetComponent<BoxCollider2D>().enabled = false;

                if (gameObject.tag == "Item2")
                {
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    par2.Play();
                    ParticleSound.Play();
                }
            }

            if (gameObject.tag == "Item1")
            {

                // Item1 stays a trigger, so matched items dragged onto it raise this callback.
                gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
                GameObject.FindGameObjectWithTag("Item1").transform.GetChild(0).gameObject.SetActive(true);
                CookerTop.SetActive(true);
                TimmerCan.SetActive(true);

                par1.Play();
                ParticleSound.Play();

            }

            if (gameObject.tag == "Item3")
            {
                par3.Play();
                ParticleSound.Play();
            }

            Debug.Log(Counter);
        }



        // The pour branches act only on an entering item whose collider is no longer a trigger,
        // which the match step above sets, so an unmatched item cannot pour.
        if (col.gameObject.tag == "Item3")
        {

            Debug.Log(col.gameObject.name);
            if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
            {
                HW.SetActive(false);
                col.gameObject.GetComponent<DragScene1>().enabled = false;
                col.gameObject.GetComponent<BoxCollider2D>().enabled = false;

                // Drag and collider are switched off first, so the item cannot be grabbed or
                // retriggered while iTween moves and tilts it into the fixed pour pose.
                iTween.MoveTo(col.gameObject, iTween.Hash("x", 1.05043f, "y", -0.1951366f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                iTween.RotateTo(col.gameObject, iTween.Hash("z", -102.93f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));

                Vinger.Play();
                StartCoroutine(WaitTime());


            }

        }

        if (col.gameObject.tag == "Item2")
        {

            Debug.Log(col.gameObject.name);
            if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
            {
                HR.SetActive(false);
                Suger.Play();
                col.gameObject.GetComponent<DragScene1>().enabled = false;
                col.gameObject.GetComponent<BoxCollider2D>().enabled = false;

                iTween.MoveTo(col.gameObject, iTween.Hash("x", 1.536234f, "y", 0.1555493f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                // The child's shrink to zero has a delay of 1, so it starts after the move and
                // tilt.
                iTween.ScaleTo(col.gameObject.transform.GetChild(0).gameObject, iTween.Hash("x", 0f, "y", 0f, "Time", 4, "easeType", "linear", "loopType", "none", "delay", 1));
                iTween.RotateTo(col.gameObject, iTween.Hash("z", -103.66f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));

                StartCoroutine(WaitTime2());


            }

        }

        if (col.gameObject.tag == "Item4")
        {

            Debug.Log(col.gameObject.name);
            if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
            {
                HT.SetActive(false);
                Slat.Play();

                CookerUpper.SetActive(true);
                col.gameObject.SetActive(false);
                StartCoroutine(WaitTime3());
            }

        }


    }

    /// <summary>
    /// Timeline: the solution grows, particles stop after 5 s, and 3 s later (8 s in) Item3 is
    /// moved off to x 11 while Item2 is unlocked and HR loops toward Item1.
    /// </summary>
    IEnumerator WaitTime()
    {
        iTween.ScaleTo(vinegerSolution, iTween.Hash("x", 1f, "y", 1f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));

        yield return new WaitForSeconds(5f);

        Vinger.Stop();

        yield return new WaitForSeconds(3f);

        iTween.MoveTo(GameObject.FindGameObjectWithTag("Item3"), iTween.Hash("x", 11f, "y", -0.635743f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
        GameObject.FindGameObjectWithTag("Item2").GetComponent<BoxCollider2D>().enabled = true;
        HR.SetActive(true);
        iTween.MoveTo(HR, iTween.Hash("x", GameObject.FindGameObjectWithTag("Item1").gameObject.transform.position.x, "Time", 1, "easeType", "linear", "loopType", "loop", "delay", 0.01));

    }

    /// <summary>
    /// Follows the same 5 s plus 3 s timeline as WaitTime, ending by moving Item2 away and
    /// unlocking Item4, with HT looping toward Item1.
    /// </summary>
    IEnumerator WaitTime2()
    {
        iTween.ScaleTo(SugerPur, iTween.Hash("x", 1f, "y", 1f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));

        yield return new WaitForSeconds(5f);

        Suger.Stop();
        yield return new WaitForSeconds(3f);

        iTween.MoveTo(GameObject.FindGameObjectWithTag("Item2"), iTween.Hash("x", 11f, "y", -0.635743f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
        GameObject.FindGameObjectWithTag("Item4").GetComponent<BoxCollider2D>().enabled = true;

        HT.SetActive(true);
        iTween.MoveTo(HT, iTween.Hash("x", GameObject.FindGameObjectWithTag("Item1").gameObject.transform.position.x, "Time", 1, "easeType", "linear", "loopType", "loop", "delay", 0.01));
    }

    IEnumerator WaitTime3()
    {
        iTween.ScaleTo(SlatAndSugerSolution, iTween.Hash("x", 1f, "y", 1f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));
        iTween.ScaleTo(SugerPur, iTween.Hash("x", 1f, "y", 1f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));
        // The button is enabled when the last pour starts, not after it ends; vinegerSolution is
        // hidden 7 s in.
        ButtonActive.GetComponent<tk2dButton>().enabled = true;

        yield return new WaitForSeconds(5f);

        Slat.Stop();
        yield return new WaitForSeconds(2f);
        vinegerSolution.SetActive(false);

    }







}
