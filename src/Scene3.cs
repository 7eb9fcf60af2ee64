using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene3 : MonoBehaviour
{
    public GameObject FridgDoor;
    public GameObject DoorOpened;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Swaps the closed fridge sprite for the open one.
    /// </summary>
    void DoorOpen()
    {
        FridgDoor.SetActive(false);
        DoorOpened.SetActive(true);
    }

    void NextBtn()
    {
        // The scene must be listed under this name in the build settings.
        SceneManager.LoadScene("Scene4");
    }
}
