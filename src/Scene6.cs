/*
 * Swaps the closed fridge door for the open one, hides the part and hand when the part is taken
 * out, and loads Scene7 from the next button.
 */
using UnityEngine;

public class Scene6 : MonoBehaviour {

	public GameObject FridgDoor;
	public GameObject DoorOpened;
	public GameObject part2;
	public GameObject part2without;
	public GameObject NextB;
	public GameObject handtaptapoff;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void DoorOpen(){
		FridgDoor.SetActive (false);
		DoorOpened.SetActive (true);
	}
	void NextBtn(){
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Scene7");
	}
	void TakeOut(){
		part2without.SetActive (true);
		 part2.SetActive (false);
		handtaptapoff.SetActive (false);
		// Springs the next button to a fixed point over two seconds and plays once.
		iTween.MoveTo(NextB, iTween.Hash ( "x" , 4.374186f , "y" , -2.619705f , "Time" , 2 ,"easeType", "spring", "loopType", "none" , "delay" , 0.01) );

	}
}
