/*
 * Shows SpoonUpper when an object tagged Item4 enters this object's trigger, marking the spoon as
 * filled.
 */
using UnityEngine;

public class SpoonfillSoup : MonoBehaviour
{
    public GameObject SpoonUpper;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Item4")
        {
            Debug.Log("fill");
            SpoonUpper.SetActive(true);
        }
    }
}
