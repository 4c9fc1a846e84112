using UnityEngine;

using UnityEngine.UI;
using admob;
using n_level_handelling;
/// <summary>
/// Shooting logic; the counts of bullets and targets live in static fields of level_handelling.
/// </summary>
public class player : MonoBehaviour 
{
	int level;
	int gun_sel;
	public static bool is_complete=false;
	public float TargetDistance;
	public GameObject[] guns;
	public ParticleSystem[] shellParticle;
	public ParticleSystem[] muzzleFlash;
	public GameObject video_pannel;
	// Use this for initialization
	void Start () 
	{
		is_complete = false ;
		TargetDistance = 0;
		for (int i = 0; i < guns.Length; i++) 
		{
			guns [i].SetActive (false);
		}
		// The VehicleSelection preference indexes guns, shellParticle-free muzzleFlash and guns
		// alike, so it must be below guns.Length.
		gun_sel = PlayerPrefs.GetInt ("VehicleSelection");
		guns[gun_sel].SetActive (true);
		level = PlayerPrefs.GetInt ("SelectLevel");
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	/// <summary>
	/// The fire animation flag is reset by wait after 0.25 seconds. Only levels 5 and 6 count
	/// bullets: there the shot that brings them to 0 only opens the video panel; no sound, raycast
	/// or hit follows. The other levels have no bullet count and every shot goes on.
	/// </summary>
	public void fire()
	{
		guns [gun_sel].GetComponent<Animator> ().SetBool ("is_fire", true);
		Invoke ("wait", 0.25f);
		muzzleFlash [gun_sel].Play ();

		bool counted = level == 5 || level == 6;
		if (counted)
			n_level_handelling.level_handelling.totBullet--;
		if (counted && n_level_handelling.level_handelling.totBullet == 0) {
			playUI.isTime = false;
			video_pannel.SetActive (true);
			GameObject.Find ("reward_Text").GetComponent<Text> ().text = "Watch Video To Get More Bullet";
		}

		// At a counted level, a shot made at 0 bullets or fewer does nothing else.
		if (!counted || n_level_handelling.level_handelling.totBullet > 0) {
			if (counted)
				GameObject.Find ("t_bullet").GetComponent<Text> ().text = n_level_handelling.level_handelling.totBullet.ToString ("00");

			if (PlayerPrefs.GetInt ("Sound") == 1) {
				GameObject.Find ("gun_fire").GetComponent<AudioSource> ().Play ();
			}
			RaycastHit hit;
			if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit))
			{
				TargetDistance = hit.distance;

				if (hit.transform.gameObject.tag == "bottle") {
					if (PlayerPrefs.GetInt ("Sound") == 1) {
						GameObject.Find ("bottle_break").GetComponent<AudioSource> ().Play ();
					}
					bottleCounter ();
					Destroy (hit.transform.gameObject);

				}
			}

		}

	}

	/// <summary>
	/// totSoldiers counts the remaining bottles; reaching exactly 0 sets is_complete and loads
	/// scene 3 after 2 seconds.
	/// </summary>
	void bottleCounter()
	{

		n_level_handelling.level_handelling.totSoldiers--;
		GameObject.Find ("t_bottle").GetComponent <Text> ().text = n_level_handelling.level_handelling.totSoldiers.ToString ("00");

		if(	n_level_handelling.level_handelling.totSoldiers==0)
		{
			n_level_handelling.level_handelling.is_complete = true ;
			Invoke ("loadScene", 2f);
		}
	}
	void wait()
	{
		guns [gun_sel].GetComponent<Animator> ().SetBool ("is_fire", false);
	}

	void loadScene()
	{
		Application.LoadLevel (3);

	}
}
