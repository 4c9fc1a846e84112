/*
 * Loops a three-step loading indicator: one image, then two, then three, half a second apart, with
 * func3 restarting the cycle by calling Start again.
 */
using UnityEngine;

public class loading_animation : MonoBehaviour {

	public GameObject img1,img2,img3;
	// Use this for initialization
	void Start () 
	{
		img1.SetActive (true);
		img2.SetActive (false);
		img3.SetActive (false);
		Invoke ("func1", 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void func1() 
	{
		img1.SetActive (true);
		img2.SetActive (true);
		img3.SetActive (false);
		Invoke ("func2", 0.5f);
	}
	void func2() 
	{
		img1.SetActive (true);
		img2.SetActive (true);
		img3.SetActive (true);
		Invoke ("func3", 0.5f);
	}

	void func3() 
	{
		Start ();
	}
}
