/*
 * Grows RiceInBowl in four steps as objects named Rice enter this trigger: counter picks the
 * target scale for each arrival and then advances, and every Rice that enters is deactivated so it
 * cannot be counted twice.
 */
using UnityEngine;

public class OnTriggerBlueBowl : MonoBehaviour
{
    public GameObject RiceInBowl;
    public int counter;
    public GameObject HB;

    private void Start()
    {
        counter = 0;    
    }

    private void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.name == "Rice")
        {
            Debug.Log("Spon Touch me");
            // Example: the third Rice arrives with counter 2, so the bowl scales to 0.8 and
            // counter becomes 3; from counter 4 on no branch matches, but the Rice is still
            // hidden.
            if (counter == 0)
            {
                iTween.ScaleTo(RiceInBowl, iTween.Hash("x", 0.2f, "y", 0.2f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
                HB.SetActive(false);
            }
            if (counter == 1)
            {
                iTween.ScaleTo(RiceInBowl, iTween.Hash("x", 0.5f, "y", 0.5f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
            }
            if (counter == 2)
            {
                iTween.ScaleTo(RiceInBowl, iTween.Hash("x", 0.8f, "y", 0.8f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
            }
            if (counter == 3)
            {
                iTween.ScaleTo(RiceInBowl, iTween.Hash("x", 1f, "y", 1f, "Time", 1, "easeType", "linear", "loopType", "none", "delay", 0.01));
            }

            counter++;

            col.gameObject.SetActive(false);

        }
    }

}
