/*
 * When the object named FPS Player enters this trigger with totSoldiers at zero, it sets the
 * complete flag and loads scene 3 three seconds later.
 */
using UnityEngine;
using System.Collections;
using n_level_handelling;

public class char_enter : MonoBehaviour
{

	void Start ()
	{


	}
	

	void Update ()
	{


	}

	void OnTriggerEnter(Collider other)
	{
	
		if (other.gameObject.name == "FPS Player")
		{
			if( level_handelling.totSoldiers == 0)
			{
				level_handelling.is_complete = true;
				StartCoroutine (LevelComp());
			
			}
		}
	}

	IEnumerator LevelComp()
	{
		
		yield return new WaitForSeconds(3);
		Application.LoadLevel(3);
	}

}
