/*
 * Runs a three-stage assembly driven by trigger contacts with this box. First, pieces named S1 to
 * S6 are counted in and reveal show1 to show3. After the third piece, the Green1, Green2 and Red
 * add-ons can be placed. Once all three are in, the chocolate hint appears, and three scoops from
 * an object tagged Item4 reveal c1 to c3. The counters are static, so every TouchBox shares them,
 * and Start resets them to zero when the scene loads again.
 */
using UnityEngine;

public class TouchBox : MonoBehaviour
{
   /// <summary>
   /// Counts S pieces placed (0 to 3). Spoon counts scoops poured, and Trop counts add-ons placed.
   /// </summary>
   public static int CountTouch;
    public static int Spoon;
    public static int Trop;
    public GameObject show1;
    public GameObject show2;
    public GameObject show3;
    public GameObject showGreen1;
    public GameObject showGreen2;
    public GameObject ShowRed;

    public GameObject SpoonUpper;

    public GameObject p1;
    public GameObject p2;
    public GameObject p3;

    public GameObject c1;
    public GameObject c2;
    public GameObject c3;

    public GameObject handsushioff;
    public GameObject handaddon;
    public GameObject handchoco;

    public GameObject NextBtn;

    /// <summary>
    /// The static values outlive a scene reload, so they are reset here.
    /// </summary>
    void Start()
    {
        CountTouch = 0;
        Spoon = 0;
        Trop = 0;
    }

    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Any of the six S pieces counts the same; only three are accepted before CountTouch stops
        // matching a branch.
        if (col.gameObject.name == "S1" || col.gameObject.name == "S2" || col.gameObject.name == "S3" || col.gameObject.name == "S4" || col.gameObject.name == "S5" || col.gameObject.name == "S6")
        {
            // The stages are tested from highest to lowest because each one increments CountTouch.
            // Testing 0 first would let a single contact fall through 0, 1 and 2 in one call and
            // reveal all three pieces at once.
            if (CountTouch == 2)
            {
                Debug.Log("3");
                show3.SetActive(true);
                Destroy(col.gameObject);
                CountTouch += 1;
                handaddon.SetActive(true);
                // The add-on colliders are switched on only here, so add-ons can't be placed
                // before the third S piece.
                GameObject.Find("Green1").gameObject.GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("Green2").gameObject.GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("Red").gameObject.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (CountTouch == 1)
            {
                Destroy(col.gameObject);
                Debug.Log("2");
                show2.SetActive(true);
                CountTouch += 1;
            }
            if (CountTouch == 0)
            {
                handsushioff.SetActive(false);
                Destroy(col.gameObject);
                Debug.Log("1");
                show1.SetActive(true);
                CountTouch += 1;
            }
            
        }
        // Each add-on is destroyed on entry and can count only once, so Trop reaches 3 only when
        // Green1, Green2 and Red have all been placed, in any order.
        if (col.gameObject.name == "Green1")
        {
            handaddon.SetActive(false);
            Debug.Log("Green1");
            showGreen1.SetActive(true);
            Destroy(col.gameObject);
            Trop += 1;
            if(Trop == 3)
            {
                handchoco.SetActive(true);
            }
            
        }
        if (col.gameObject.name == "Green2")
        {
            handaddon.SetActive(false);
            Debug.Log("Green2");
            showGreen2.SetActive(true);
            Destroy(col.gameObject);
            Trop += 1;
            if (Trop == 3)
            {
                handchoco.SetActive(true);
            }
        }
        if (col.gameObject.name == "Red")
        {
            handaddon.SetActive(false);
            Debug.Log("red");
            ShowRed.SetActive(true);
            Destroy(col.gameObject);
            Trop += 1;
            if (Trop == 3)
            {
                handchoco.SetActive(true);
            }
        }
        if (col.gameObject.tag == "Item4")
        {
            // Scooping counts only after p1, p2 and p3 are all visible.
            if(p1.activeInHierarchy == true && p2.activeInHierarchy == true && p3.activeInHierarchy == true)
            {
                // SpoonUpper must be active for each scoop and is hidden after it, so the spoon
                // has to be refilled between pours. As with CountTouch, the stages run in
                // descending order so that one contact advances Spoon by exactly one.
                if (Spoon == 2 && SpoonUpper.activeInHierarchy == true)
                {
                    c3.SetActive(true);
                    SpoonUpper.SetActive(false);
                    Spoon += 1;
                    // The third scoop completes the step and slides NextBtn to its on-screen
                    // position with a spring ease.
                    iTween.MoveTo(NextBtn, iTween.Hash("x", 4.374186f, "y", -2.619705f, "Time", 2, "easeType", "spring", "loopType", "none", "delay", 0.01));
                }
                if (Spoon == 1 && SpoonUpper.activeInHierarchy == true)
                {
                    c2.SetActive(true);
                    SpoonUpper.SetActive(false);
                    Spoon += 1;
                }
                if (Spoon == 0 && SpoonUpper.activeInHierarchy == true)
                {
                    handchoco.SetActive(false);
                    c1.SetActive(true);
                    SpoonUpper.SetActive(false);
                    Spoon += 1;
                }
            }
        }
        

    }
}
