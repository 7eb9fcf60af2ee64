/*
 * Runs a multi-step mixing sequence. The same script sits on several target objects tagged Item1
 * to Item5, and they share the static Counter and BowlCount. An object whose name equals a
 * target's tag is consumed there, turning that target into a draggable container. When four have
 * been placed, Update hands the player the first pour. Pouring Item3, Item2 and Item4 (while the
 * collider is solid) starts timed coroutines that grow the solution sprites, stop the particles,
 * move the used container off-screen and enable the next step. The active target is passed from
 * Item1 to Item2 by toggling which Trigger13 is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trigger13 : MonoBehaviour
{
    /// <summary>
    /// Number of required items placed, summed over all Trigger13 instances. It is set to 5 once
    /// the pouring stage starts.
    /// </summary>
    public static int Counter;
    public GameObject RequiredThings;
    public GameObject vinegerSolution;
    public GameObject SlatAndSugerSolution;
    public GameObject SugerPur;

    public ParticleSystem Vinger;
    public ParticleSystem Slat;
    public ParticleSystem Suger;

    public GameObject NextBtn;
    /// <summary>
    /// Number of pours into the bowl: 0 before the first, then jumps straight to 2.
    /// </summary>
    public static int BowlCount;


    public GameObject OnSpoon1;
    public GameObject OnSpoon2;

    public GameObject HB;
    public GameObject HS;
    public GameObject HT;

    public ParticleSystem par1;
    public ParticleSystem par2;
    public ParticleSystem par3;
    public ParticleSystem par4;

    public AudioSource ParticleSound;

    void Start()
    {
        BowlCount = 0;
        Counter = 0;
    }

    void Update()
    {
        // Runs on every enabled instance, but setting Counter to 5 below makes this block fire
        // only once for all of them.
        if(Counter == 4)
        {
            GameObject.FindGameObjectWithTag("Item3").GetComponent<BoxCollider2D>().enabled = true;
            HB.SetActive(true);
            // The hint HB loops between its start and the Item5 object's position.
            iTween.MoveTo(HB, iTween.Hash("x", GameObject.FindGameObjectWithTag("Item5").gameObject.transform.position.x, "y", GameObject.FindGameObjectWithTag("Item5").gameObject.transform.position.y, "Time", 1, "easeType", "linear", "loopType", "loop", "delay", 0.01));
            RequiredThings.SetActive(false);
            Counter = 5;
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Trigger callbacks reach disabled scripts too, so a target handed over below ignores them.
        if (!enabled) return;
        // The incoming object is consumed when its name matches this target's tag. For example, an
        // object named Item3 dropped on the target tagged Item3 adds 1 to Counter.
        if (col.gameObject.name == this.gameObject.tag)
        {
            Counter += 1;
            Destroy(col.gameObject);
            // Resets the tk2d sprite tint to opaque white so the filled target shows normally.
            this.gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f,1f, 1);

            // Every target except Item5 gets a solid collider and a DragScene13, but that collider
            // is disabled at once. It stays inert until a later step enables it, for example
            // Update for Item3 or WaitTime for Item4.
            if (this.gameObject.tag != "Item5")
            {
                if (this.gameObject.tag == "Item2")
                {
                    this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                }
                this.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                this.gameObject.AddComponent<DragScene13>();
                this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            // Item5 stays a trigger so it can later receive the poured Item3.
            if (this.gameObject.tag == "Item5")
            {
                this.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
                GameObject.FindGameObjectWithTag("Item1").transform.GetChild(0).gameObject.SetActive(true);
            }
            if(this.gameObject.tag == "Item1")
            {
                GameObject.FindGameObjectWithTag("Item1").transform.GetChild(0).gameObject.SetActive(true);
                par1.Play();
                ParticleSound.Play();
            }
            if (this.gameObject.tag == "Item2")
            {
                GameObject.FindGameObjectWithTag("Item2").transform.GetChild(0).gameObject.SetActive(true);
                par2.Play();
                ParticleSound.Play();
                GameObject.FindGameObjectWithTag("Item2").gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            if (this.gameObject.tag == "Item3")
            {
                par3.Play();
                ParticleSound.Play();
            }
            if (this.gameObject.tag == "Item4")
            {
                par4.Play();
                ParticleSound.Play();
            }
            Debug.Log(Counter);
        }
        // A solid (non-trigger) collider marks an object already converted into a draggable
        // container. This branch therefore reacts only to the vinegar container being poured, not
        // to its first placement.
        if(col.gameObject.tag == "Item3")
        { 
            Debug.Log(col.gameObject.name);
            if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
            {
                HB.SetActive(false);
                // Dragging and the collider are turned off so the container can't be grabbed or
                // re-trigger while the pour animates.
                col.gameObject.GetComponent<DragScene13>().enabled = false;
                col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                // Moves and tilts the container to -102 degrees over 1 second into its pouring
                // pose above the target.
                iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.3746029f, "y", -0.7515409f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                iTween.RotateTo(col.gameObject, iTween.Hash("z", -102f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                Vinger.Play();
                StartCoroutine(WaitTime());
            }
           
        }
        if (col.gameObject.tag == "Item2")
        {
            Debug.Log(col.gameObject.name);
            if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
            {
                Suger.Play();
                col.gameObject.GetComponent<DragScene13>().enabled = false;
                col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                // The container's own renderer is swapped for its first child's renderer during
                // the pour.
                col.gameObject.GetComponent<MeshRenderer>().enabled = false;
                col.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                iTween.MoveTo(col.gameObject, iTween.Hash("x", -2.111817f, "y", -0.721371f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                iTween.RotateTo(col.gameObject, iTween.Hash("z", -103.66f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                StartCoroutine(WaitTime2());
            }
               
        }
        if (col.gameObject.tag == "Item4")
        {
            Debug.Log(col.gameObject.name);
            if (col.gameObject.GetComponent<BoxCollider2D>().isTrigger == false)
            {
                HS.SetActive(false);
                HT.SetActive(true);
                // HT loops toward a point whose x comes from the object tagged Respawn and whose y
                // comes from Item1.
                iTween.MoveTo(HT, iTween.Hash("x", GameObject.FindGameObjectWithTag("Respawn").gameObject.transform.position.x, "y", GameObject.FindGameObjectWithTag("Item1").gameObject.transform.position.y, "Time", 1, "easeType", "linear", "loopType", "loop", "delay", 0.01));
                Debug.Log("in Bowwl");
                Debug.Log(BowlCount);
                // This is tested before the BowlCount == 0 branch, so the first pour, which sets
                // BowlCount to 2, doesn't also start the second pour in the same call. It also
                // runs only while OnSpoon1 is hidden.
                if (BowlCount == 2 && OnSpoon1.activeInHierarchy == false)
                {
                    OnSpoon2.SetActive(true);
                    StartCoroutine(WaitTime3());
                    Debug.Log("a");
                }
                if (BowlCount == 0)
                {
                    OnSpoon1.SetActive(true);
                    // The value jumps from 0 to 2 and never holds 1.
                    BowlCount = 2;
                    GameObject.FindGameObjectWithTag("Item2").gameObject.GetComponent<BoxCollider2D>().enabled = true;
                    GameObject.FindGameObjectWithTag("Item2").gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
                    // Switching which Trigger13 is enabled makes Item2 the receiving target for
                    // the next pour. The disabled Item1 instance then ignores contacts because of
                    // the enabled check above.
                    GameObject.FindGameObjectWithTag("Item1").gameObject.GetComponent<Trigger13>().enabled = false;
                    GameObject.FindGameObjectWithTag("Item2").gameObject.GetComponent<Trigger13>().enabled = true;
                }
            }
        }
      

    }
    /// <summary>
    /// Timeline for the vinegar pour: the solution grows to full scale over 7 seconds, the
    /// particles stop at 5 seconds, and at 8 seconds the container leaves and the next step is
    /// enabled.
    /// </summary>
    IEnumerator WaitTime()
    {
        iTween.ScaleTo(vinegerSolution, iTween.Hash("x", 1f, "y", 1f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));
        yield return new WaitForSeconds(5f);
        Vinger.Stop();
        yield return new WaitForSeconds(3f);
        // x = 11 places the used container off-screen to the right.
        iTween.MoveTo(GameObject.FindGameObjectWithTag("Item3"), iTween.Hash("x", 11f, "y", -0.635743f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
        GameObject.FindGameObjectWithTag("Item4").GetComponent<BoxCollider2D>().enabled = true;
        // Item5's collider is disabled so it can't receive anything further. Item4 becomes
        // draggable, and Item1 becomes a trigger target again.
        GameObject.FindGameObjectWithTag("Item5").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.FindGameObjectWithTag("Item1").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.FindGameObjectWithTag("Item1").GetComponent<BoxCollider2D>().isTrigger = true;
        // Item1 loses its drag component so it stays in place as the receiving bowl.
        Destroy(GameObject.FindGameObjectWithTag("Item1").GetComponent<DragScene13>());
        HS.SetActive(true);
        // HS loops toward the point at Item4's x and Item1's y, hinting that Item4 should be moved
        // to Item1.
        iTween.MoveTo(HS, iTween.Hash("x", GameObject.FindGameObjectWithTag("Item4").gameObject.transform.position.x, "y", GameObject.FindGameObjectWithTag("Item1").gameObject.transform.position.y, "Time", 1, "easeType", "linear", "loopType", "loop", "delay", 0.01));
    }
    /// <summary>
    /// Sugar pour timeline: SugerPur scales to half size over 7 seconds, the particles stop at 5
    /// seconds, and at 8 seconds the container leaves and Item4 can be picked up again.
    /// </summary>
    IEnumerator WaitTime2()
    {
        iTween.ScaleTo(SugerPur, iTween.Hash("x", 0.5f, "y", 0.5f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));
        yield return new WaitForSeconds(5f);
        Suger.Stop();
        yield return new WaitForSeconds(3f);
        iTween.MoveTo(GameObject.FindGameObjectWithTag("Item2"), iTween.Hash("x", 11f, "y", -0.635743f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
        GameObject.FindGameObjectWithTag("Item4").GetComponent<BoxCollider2D>().enabled = true;
        Destroy(GameObject.FindGameObjectWithTag("Item2").gameObject.GetComponent<DragScene13>());
    }
    /// <summary>
    /// Final pour: the solution and SugerPur both grow to full scale over 7 seconds. After a total
    /// of 7 seconds the vinegar solution is hidden, Item4 moves off-screen and NextBtn slides in.
    /// </summary>
    IEnumerator WaitTime3()
    {
        iTween.ScaleTo(SlatAndSugerSolution, iTween.Hash("x", 1f, "y", 1f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));
        iTween.ScaleTo(SugerPur, iTween.Hash("x", 1f, "y", 1f, "Time", 7, "easeType", "linear", "loopType", "none", "delay", 0.01));
        yield return new WaitForSeconds(5f);
        Slat.Stop();
        yield return new WaitForSeconds(2f);
        vinegerSolution.SetActive(false);
        iTween.MoveTo(GameObject.FindGameObjectWithTag("Item4"), iTween.Hash("x", 11f, "y", -0.635743f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
        iTween.MoveTo(NextBtn, iTween.Hash("x", 4.374186f, "y", -2.619705f, "Time", 2, "easeType", "spring", "loopType", "none", "delay", 0.01));
    
    }
}
