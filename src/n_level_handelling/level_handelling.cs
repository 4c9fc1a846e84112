/*
 * Sets up and runs one level, chosen by the saved SelectLevel value. Start resets the shared
 * static counters and activates the level's layout. It then sets the soldier count, time limit and
 * briefing, and saves the soldier count as TotalAnimal. showString types the briefing out and then
 * reveals the OK button. Each frame, Update activates a level's extra soldier group once
 * totSoldiers falls to a threshold. While playUI.isTime is set, it also counts the timer down and
 * loads scene 3 when the timer runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace n_level_handelling
{
	public class level_handelling : MonoBehaviour {

		/// <summary>
		/// Seconds left, kept as a float so Update can subtract Time.deltaTime. It can dip just
		/// below zero for one frame before the timeout branch runs.
		/// </summary>
		[HideInInspector] public float i_time;
		int min;
		int sec;

		public GameObject ok_btn;
		/// <summary>
		/// Levels 1 to 8 use entries 0 to 7. Levels 9 and 10 reuse entries 6 and 7.
		/// </summary>
		public GameObject[] game_level;
		int i_level;
		int i_envtype;

		/// <summary>
		/// These statics are read by other scripts, such as char_enter and level_end, so Start must
		/// reset them for every level.
		/// </summary>
		[HideInInspector]public static int totSoldiers;
		[HideInInspector]public static int totBullet = 0;
		[HideInInspector]public static bool is_complete;
		[HideInInspector]public static int i_shoot;

		bool is_health;

		string briefing_shown;
		string briefing  ="Robin";
		int shown_len;

		/// <summary>
		/// One-shot flags, so each extra group is activated once rather than on every frame the
		/// threshold holds.
		/// </summary>
		bool l3_soldier_enable;
		bool l4_soldier_enable;
		bool l5_soldier_enable;
		bool l6_soldier_enable;
		bool l7_soldier_enable;
		bool l8_soldier_enable;
		bool l9_soldier_enable;
		bool l10_soldier_enable;

        private string zone = "rewardedVideo";

        public GameObject[] level3_soldiers ;
		public GameObject[] level4_soldiers ;
		public GameObject[] level5_soldiers ;
		public GameObject[] level6_soldiers ;
		public GameObject[] level7_soldiers ;
		public GameObject[] level8_soldiers ;
		public GameObject[] level9_soldiers ;
		public GameObject[] level10_soldiers ;


		// Use this for initialization
		void Start () {

			l3_soldier_enable=false;
			l4_soldier_enable=false;
			l5_soldier_enable=false;
			l6_soldier_enable=false;
			l7_soldier_enable=false;
			l8_soldier_enable=false;
			l9_soldier_enable=false;
			l10_soldier_enable=false;

			ok_btn.SetActive (false);
			shown_len = 0;

			is_health = false;

            zone = "rewardedVideo";

			is_complete = false;
			totBullet = 0;
			totSoldiers = 0;
			i_time = 0;
			
			// Hides every layout first, so only the selected one ends up active.
			for(int i=0;i<game_level.Length;i++)
				game_level[i].SetActive (false);

			i_level = PlayerPrefs.GetInt("SelectLevel");
			
			if (i_level <= 8) {
				game_level[i_level-1].SetActive(true);
			}
			else if (i_level == 9) {
				game_level[6].SetActive(true);
			}
			else if (i_level == 10) {
				game_level[7].SetActive(true);
			}


			// The briefing is built from the numbers set just above it, so level 5 reads "KILL 6
			// SOLDIERS IN 150 SECONDS".
			if (i_level == 1) {
				totSoldiers = 2;
				i_time = 120;
				
				briefing = "KILL " + totSoldiers.ToString ("0") + " SOLDIERS IN " + i_time.ToString ("00") + " SECONDS";
			}
			
			else if (i_level == 2) {
				totSoldiers = 3;
				i_time = 120;
				
				briefing = "KILL " + totSoldiers.ToString ("0") + " SOLDIERS IN " + i_time.ToString ("00") + " SECONDS";
				
			}
			
			else if (i_level == 3) {
				totSoldiers = 4;
				i_time = 120;
				
				briefing = "KILL " + totSoldiers.ToString ("0") + " SOLDIERS IN " + i_time.ToString ("00") + " SECONDS AND FIND THE GIRL";
			}
			
			else if (i_level == 4) {
				totSoldiers = 5;
				i_time = 120;
				
				briefing = "KILL " + totSoldiers.ToString ("0") + " SOLDIERS IN " + i_time.ToString ("00") + " SECONDS";
			}
			
			else if (i_level == 5) {
				totSoldiers = 6;
				// Only levels 5 and 6 set a bullet count. Every other level keeps the 0 set above.
				totBullet = 12;
				i_time = 150;
				
				briefing = "KILL " + totSoldiers.ToString ("0") + " SOLDIERS IN " + i_time.ToString ("00") + " SECONDS";

			}
			
			else if (i_level == 6) {
				totSoldiers = 6;
				totBullet = 15;

				i_time = 150;
				
				briefing = "KILL " + totSoldiers.ToString ("0") + " SOLDIERS IN " + i_time.ToString ("00") + " SECONDS AND FIND THE GIRL";
			}
			
			else if (i_level == 7) {
				totSoldiers = 7;
				i_time = 150;
				
				briefing = "KILL " + totSoldiers.ToString ("0") + " SOLDIERS IN " + i_time.ToString ("00") + " SECONDS";
			}
			
			else if (i_level == 8) {
				totSoldiers = 8;
				i_time = 150;
				
				briefing = "KILL " + totSoldiers.ToString ("0") + " SOLDIERS IN " + i_time.ToString ("00") + " SECONDS AND FIND THE GIRL";
			}
			else if (i_level == 9) {
				totSoldiers = 7;
				i_time = 120;
				
				briefing = "KILL " + totSoldiers.ToString ("0") + " SOLDIERS IN " + i_time.ToString ("00") + " SECONDS";
			}
			
			else if (i_level == 10) {
				totSoldiers = 8;
				i_time = 100;
				
				briefing = "KILL " + totSoldiers.ToString ("0") + " SOLDIERS IN " + i_time.ToString ("00") + " SECONDS AND FIND THE GIRL";
			}

			// level_end multiplies this by 100 when scoring.
			PlayerPrefs.SetInt ("TotalAnimal", totSoldiers);


			GameObject.Find("t_animal").GetComponent<Text>().text = totSoldiers.ToString ("00");
			GameObject.Find("t_time").GetComponent<Text>().text = i_time.ToString ("00");
			
			showString ();

		}



		/// <summary>
		/// Invoke calls this again every 0.05 s, so a 40-character briefing takes about two
		/// seconds. The label is refreshed on every call, including the final one.
		/// </summary>
		void showString()
		{
			
			// shown_len counts characters shown so far and starts at zero in Start.
			if(shown_len< briefing.Length)
			{
				shown_len++;
				briefing_shown =briefing.Substring(0,shown_len);
				Invoke("showString",0.05f);
				
			}
			else
			{
				
				ok_btn.SetActive(true);
				
			}
			
			GameObject.Find("instruction_text").GetComponent<Text>().text = briefing_shown;
		}




		// Update is called once per frame
		void Update () 
		{
			
				// Levels 9 and 10 share the groups and flags of levels 7 and 8. Example: level 3
				// starts with four soldiers, and its extra group appears once totSoldiers reaches
				// 1.
				if (i_level == 3) {
				if (totSoldiers <= 1 && l3_soldier_enable==false) {
					l3_soldier_enable=true;
						
					for(int i=0;i<level3_soldiers.Length;i++)
					level3_soldiers [i].SetActive (true);
					
					}
				}
				else if (i_level == 4) {
					if (totSoldiers <= 2 && l4_soldier_enable==false) {
					l4_soldier_enable=true;
					
					for(int i=0;i<level4_soldiers.Length;i++)
						level4_soldiers [i].SetActive (true);
					
					}
				}
				else if (i_level == 5) {
					if (totSoldiers <= 3 && l5_soldier_enable==false) {
						l5_soldier_enable=true;
					
					for(int i=0;i<level5_soldiers.Length;i++)
						level5_soldiers [i].SetActive (true);

					}
				}
				else if (i_level == 6) {
					if (totSoldiers <= 3 && l6_soldier_enable==false) {
					l6_soldier_enable=true;
					
					for(int i=0;i<level6_soldiers.Length;i++)
						level6_soldiers [i].SetActive (true);

					}
				}
				else if (i_level == 7 || i_level == 9) {
					if (totSoldiers <= 3 && l7_soldier_enable== false) {
						l7_soldier_enable = true;
					for(int i=0;i<level7_soldiers.Length;i++)
						level7_soldiers [i].SetActive (true);

					}
				}
				
				else if (i_level == 8 || i_level == 10)
				{
				
					if (totSoldiers <= 3 && l8_soldier_enable== false) {
						l8_soldier_enable = true;
					
					for(int i=0;i<level8_soldiers.Length;i++)
						level8_soldiers [i].SetActive (true);

					}
				}

			
				// Clearing isTime on timeout stops this branch from loading the scene again on
				// later frames.
				if(playUI.isTime)
				{
					if (i_time >= 0.0f) {
						i_time -= Time.deltaTime;
						
						
						GameObject.Find("t_time").GetComponent<Text>().text = i_time.ToString ("00");
						// The (int) cast truncates, so 45.8 seconds is saved as 45 for level_end
						// to score.
						PlayerPrefs.SetInt ("TotalTime",(int)i_time);
					} else {
						
						playUI.isTime = false;
						
						// is_complete is still false from Start here. That is the flag char_enter
						// sets before loading the same scene index.
						Time.timeScale = 0.0f;
						Application.LoadLevel(3);
						
						
					}
				}
			
		}

	
		public void watch_video()
		{
		
	
		}

		public void skip()
		{
			Application.LoadLevel (3);
			Time.timeScale = 1;
		}

		private void loadNext()
		{
			Application.LoadLevel (3);

		}
	}
}
