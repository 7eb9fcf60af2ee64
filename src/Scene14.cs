/*
 * Swaps the closed fridge door object for the opened one, and loads the scene named Scene15; both
 * methods are private and take no arguments.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene14 : MonoBehaviour
{
    public GameObject FridgDoor;
    public GameObject DoorOpened; 
    void Start()
    {
        
    }


    void Update()
    {
        
    }
    void DoorOpen()
    {
        FridgDoor.SetActive(false);
        DoorOpened.SetActive(true);
        
    }
    void NextBtn()
    {
        SceneManager.LoadScene("Scene15");
    }
}
