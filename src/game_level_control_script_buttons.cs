/*
 * Runs one mission scene from briefing to result. Start resets the shared static flags and kill
 * counters, then fills the briefing panel by scene index. Start_Button begins play and the
 * countdown. Update compares the counters published by enemy_AI and enemy_vehicle_AI with the
 * scene's target, ending in mission_complete or, when the timer reaches zero, level_failed. The
 * pause, complete and fail screens share one sequence: music handled per the "music" preference,
 * ads, the start camera shown and the controls hidden. complete_bool and fail_bool act as a shared
 * latch, so only one ending runs per scene load.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_level_control_script_buttons : MonoBehaviour
{
	public static bool attackalarms;
	public GameObject zoom_button,shoot_button,worldspacecanvas,panel1,panel2,panel3,ins_enemies_collection;
	public Image head_shot_img,body_shot_img;
	string leveltext,gameplaylvltext,heashots_strng,bodyshots_strng;

	/// <summary>
	/// Public statics shared with other classes. Whenever either ending starts, complete_bool and
	/// fail_bool are both set.
	/// </summary>
	static public bool timer_bool = false,complete_bool= false,fail_bool= false,map_bool= false;
	/// <summary>
	/// Reset to zero in Start and shown on the complete and fail screens; this class only reads
	/// them otherwise.
	/// </summary>
	public static float level_money,level_coin;
	public static int countlions=0,countducks=0;

	GameObject start_camera,action_cam,start_cam_2,player_camera,player;
	public GameObject sliderzoom,zoomup,zoomdown,animals;
	/// <summary>
	/// interstatialad_bool allows one interstitial per pause or completion; Start and Resume_Button
	/// set it back to true. zoompress and zoomnotpress are always written as opposites.
	/// </summary>
	public static bool interstatialad_bool = false,zoompress=false,zoomnotpress = false;
	private Image zoom_img;
	private Image panel1_img,panel2_img,panel3_img;
	/// <summary>
	/// Latches the energy penalty in level_failed so it is charged once per scene load.
	/// </summary>
	private bool moneybool;
	public Text head_text,body_text;
	public AudioClip  bg_music,btn_snd;
	private AudioSource music;
	/// <summary>
	/// True only until bg_music has been played once by a pause, complete or fail screen.
	/// </summary>
	private bool  musicbool;
	public bool ad_intrstl_bool;

	public GameObject  complete_menu,fail_menu,pause_menu,start_menu,gameplay_menu,coming_soon_menu,zoom_img_obj;
	/// <summary>
	/// timer counts down from level_time and is what the star rating reads; bonus is set only by
	/// mission_complete.
	/// </summary>
	private float  timer,bonus,level_time;
	public Image star1,star2,star3;
	public Text cmplt_time_count, bonus_count, animals_count, coin_text_cmplt,total_points, lvl_detail_complt;
	public Text animals_count_f, coin_text_fail, money_text_fail,lvl_detail_f;
	public Text animal_count_gp, lvl_pause_txt,coin_count_S,money_count_S,lvl_detail_S,heashots_text_S,bodyshots_text_S;
	public Text gmply_timr,gmply_lvl_dtl;



	
	void Start ()
	{
		// Time.timeScale is global and survives scene loads, so a freeze left by timedelay in an
		// earlier scene has to be undone here.
		Time.timeScale = 1;
		interstatialad_bool = true;
		ins_enemies_collection.SetActive(false);
		AdsManager.SharedObject().ShowBanner();
		zoompress = false;
		zoomnotpress = true;
		map_bool = false;
		worldspacecanvas.SetActive(false);
		complete_menu.SetActive(false);
		fail_menu.SetActive(false);
		pause_menu.SetActive(false);
		start_menu.SetActive(true);
		gameplay_menu.SetActive(false);
		coming_soon_menu.SetActive(false);
		ad_intrstl_bool = false;


		// Statics outlive the scene, so a restarted or next level must clear the end latches and
		// kill counters before Update compares them with the target.
		complete_bool = false;
		fail_bool = false;
		moneybool = true;
		enemy_AI.counter_enemies=0;
		enemy_vehicle_AI.counter_vehicles=0;

		// PlayerPrefs.GetInt returns 0 for a missing key, so music is on by default.
		if(PlayerPrefs.GetInt("music") == 0)
		{
			musicbool = true;
		}
		
		if(PlayerPrefs.GetInt("music")==1)
		{
			musicbool = false;
		}

		Time.timeScale = 1;


		// Application.loadedLevel is the build index; indices 1 to 4 each set their own time
		// limit, briefing text and reward labels, and timer starts equal to level_time.
		if(Application.loadedLevel == 1)
		{
			level_time = 120f;
			timer = level_time; 
			leveltext = "The Art of War : Clear Barrack by shooting 12 Enemies";
			lvl_detail_S.text = leveltext;
			heashots_strng = "1";
			heashots_text_S.text = heashots_strng;
			bodyshots_strng = "2";
			bodyshots_text_S.text = bodyshots_strng;
			coin_count_S.text = "240";
			money_count_S.text = "24";
		}
		if(Application.loadedLevel == 2)
		{
			level_time = 120f;
			timer = level_time; 
			leveltext = "Lone Survivor : Destroy atleast 6 Vehicles";
			lvl_detail_S.text = leveltext;
			heashots_strng = "1";
			heashots_text_S.text = heashots_strng;
			bodyshots_strng = "2";
			bodyshots_text_S.text = bodyshots_strng;
			coin_count_S.text = "12";
			money_count_S.text = "120";
		}
		if(Application.loadedLevel == 3)
		{
			level_time = 100f;
			timer = level_time; 
			leveltext = "Command Tactics : Get papers by shooting 12 Enemies";
			lvl_detail_S.text = leveltext;
			heashots_strng = "1";
			heashots_text_S.text = heashots_strng;
			bodyshots_strng = "2";
			bodyshots_text_S.text = bodyshots_strng;
			coin_count_S.text = "24";
			money_count_S.text = "240";
		}
		if(Application.loadedLevel == 4)
		{
			level_time = 120f;
			timer = level_time; 
			leveltext = "Old One's Army : Push Enemies back by shooting 12 Enemies";
			lvl_detail_S.text = leveltext;
			heashots_strng = "4";
			heashots_text_S.text = heashots_strng;
			bodyshots_strng = "4";
			bodyshots_text_S.text = bodyshots_strng;
			coin_count_S.text = "24";
			money_count_S.text = "240";
		}
			

		// GameObject.Find only returns active objects, so these lookups must run before the action
		// camera and player are deactivated below.
		music = GetComponent<AudioSource>();
		player=GameObject.Find("FPSController");
		start_camera = GameObject.Find("Start_Screen_Camera");
		start_cam_2=GameObject.Find("Start_Screen_Camera_2");
		action_cam = GameObject.Find("AS_ActionCamera");
		player_camera = GameObject.Find ("FirstPersonCharacter");
		panel1_img = panel1.GetComponent<Image> ();
		panel2_img = panel2.GetComponent<Image> ();
		panel3_img = panel3.GetComponent<Image> ();

		// The panels stay hidden during the briefing and are shown by Start_Button.
		panel1_img.enabled = false;
		panel2_img.enabled = false;
		panel3_img.enabled = false;
		sliderzoom.SetActive (false);
		zoom_img = zoom_img_obj.GetComponent<Image> ();
		action_cam.SetActive (false);
		zoom_button.SetActive (false);
		shoot_button.SetActive (false);
		head_text.enabled = false;
		body_text.enabled = false;
		start_camera.SetActive(false);
		start_cam_2.SetActive (true);


		// The player stays inactive until Start_Button activates it.
		player.SetActive (false);

		head_shot_img.enabled = false;

		level_coin = 0;
		level_money=0;

		timer_bool = false;

		attackalarms = false;

	}

	void Update ()
	{
		// Mirrors the hit text flags owned by Player_Gun_Controller every frame.
		if(Player_Gun_Controller.bodytextbool)
		{
			body_text.enabled = true;
		} 
		else
		{
			body_text.enabled = false;
		}

		if(Player_Gun_Controller.headtextbool)
		{
			head_text.enabled = true;
		} 
		else
		{
			head_text.enabled = false;
		}

		// makes the game timer visible on screen accordingly change its min:sec format
		if (timer > 0) {
			// For example 95 seconds shows "1:35".
			int m = (int) timer / 60;
			int s = (int) timer % 60;
			gmply_timr.text = string.Format("{0:0}:{1:00}",m,s);
		}

		// Scenes 1, 3 and 4 are won at 12 enemies and scene 2 at 6 vehicles. mission_complete runs
		// 2 seconds later, but timer_bool is cleared at once, so the remaining time the stars read
		// is frozen now.
		if(Application.loadedLevel == 1 || Application.loadedLevel == 3 ||  Application.loadedLevel == 4)
		{
			animal_count_gp.text = ""+enemy_AI.counter_enemies;
			if (enemy_AI.counter_enemies >= 12 && !complete_bool)
			{
				Invoke("mission_complete", 2);
				// Setting both latches stops this block from scheduling mission_complete again on
				// later frames and keeps the timeout branch from calling level_failed.
				complete_bool = true;
				fail_bool = true;
				timer_bool = false;
			} 
		}
		if(Application.loadedLevel == 2)
		{
			animal_count_gp.text = ""+enemy_vehicle_AI.counter_vehicles;
			if (enemy_vehicle_AI.counter_vehicles >= 6 && !complete_bool)
			{
				Invoke("mission_complete", 2);
				complete_bool = true;
				fail_bool = true;
				timer_bool = false;
			} 
		}



		// updates timer with respect to real time
		if (timer_bool)
		{
			timer -= Time.deltaTime;
		}

		// checks if level timer is zero then executes level failed menu
		if (timer <= 0) 
		{
			timer_bool = false;

			// Both endings set fail_bool, so level_failed runs once and never after a win.
			if (!fail_bool) 
			{
				level_failed ();
				fail_bool = true;
				complete_bool = true;
			}
		}

		if (Hit_Head.printheadshotbool)
		{
			head_shot_img.enabled = true;
			// Each frame the flag stays set it schedules another delayimages call; the first one
			// to fire clears both hit flags and cancels the rest.
			Invoke ("delayimages", 2);
		} 
		else
		{
			head_shot_img.enabled = false;
		}

		if (Hit_Body.printbodyshotbool)
		{
			body_shot_img.enabled = true;
			Invoke ("delayimages", 2);
		}
		else 
		{
			body_shot_img.enabled = false;
		}
	}

	/// <summary>
	/// Clearing both flags hides both images on the next Update, even if only one of them was
	/// shown.
	/// </summary>
	public void delayimages()
	{
		Hit_Head.printheadshotbool = false;
		Hit_Body.printbodyshotbool = false;
		CancelInvoke ("delayimages");
	}

	// start button function
	public void Start_Button()
	{
		ins_enemies_collection.SetActive(true);
		worldspacecanvas.SetActive(true);
		map_bool = true;
		panel1_img.enabled = true;
		panel2_img.enabled = true;
		panel3_img.enabled = true;
		AdsManager.SharedObject ().HideBanner ();
		complete_menu.SetActive (false);
		fail_menu.SetActive (false);
		pause_menu.SetActive (false);
		start_menu.SetActive(false);
		gameplay_menu.SetActive(true);
		// Starts the countdown that Update subtracts each frame.
		timer_bool = true;
		start_camera.SetActive (false);
		start_cam_2.SetActive (false);


		player.SetActive (true);
		sliderzoom.SetActive (true);

		// Objective line for each scene index from 1 to 4; any other index keeps the text already
		// on the label.
		if(Application.loadedLevel == 1) {
			gameplaylvltext = "Shoot 12 Enemies (   / 12)";
			gmply_lvl_dtl.text = gameplaylvltext;
		}
			
		if(Application.loadedLevel == 2) {
			gameplaylvltext = "Destroy 6 Vehicles (   / 6)";
			gmply_lvl_dtl.text = gameplaylvltext;
		}

		if(Application.loadedLevel == 3) {
			gameplaylvltext = "Shoot 12 Enemies  (   / 12)";
			gmply_lvl_dtl.text = gameplaylvltext;
		}

		if(Application.loadedLevel == 4) {
			gameplaylvltext = "Shoot 12 Enemies  (   / 12)";
			gmply_lvl_dtl.text = gameplaylvltext;
		}

		zoom_button.SetActive (true);
		shoot_button.SetActive (true);

	}


	public void Pause_Button()
	{

		// The same music block runs in pause, complete and fail: with preference 0, bg_music plays
		// only while musicbool allows it; with 1, the source is stopped.
		if(PlayerPrefs.GetInt("music") == 0)
		{
			if(musicbool)
			{
				music.PlayOneShot(bg_music, 2f);
				musicbool=false;
			}
		}
		
		if(PlayerPrefs.GetInt("music")== 1)
		{
			music.Stop();
		}
		// Shown once per pause; Resume_Button re-arms it for the next pause.
		if(interstatialad_bool)
		{
			AdsManager.SharedObject().ShowAdmobInterstitial();
			interstatialad_bool = false;
		}
		AdsManager.SharedObject().ShowBanner();
		// The game is frozen only after 2 seconds, through timedelay, so the pause screen and ads
		// can appear before timeScale drops to 0; Resume_Button cancels a freeze still pending.
		Invoke ("timedelay", 2);
		panel1_img.enabled = false;
		panel2_img.enabled = false;
		panel3_img.enabled = false;
		complete_menu.SetActive (false);
		fail_menu.SetActive (false);
		pause_menu.SetActive (true);
		start_menu.SetActive (false);
		gameplay_menu.SetActive (false);

		lvl_pause_txt.text = leveltext.ToString ();
		// The countdown stops at once, even though the timeScale freeze is delayed.
		timer_bool = false;
		head_text.enabled = false;
		body_text.enabled = false;
		start_camera.SetActive (true);
		zoom_img.enabled = false;
		zoom_button.SetActive (false);
		shoot_button.SetActive (false);
		sliderzoom.SetActive (false);
	}

	/// <summary>
	/// CancelInvoke drops a freeze still pending if play resumes within 2 seconds; timeScale is
	/// then forced to 1 in case the freeze already ran.
	/// </summary>
	public void Resume_Button()
	{

		CancelInvoke ("timedelay");
		Time.timeScale = 1;
		panel1_img.enabled = true;
		panel2_img.enabled = true;
		panel3_img.enabled = true;
		AdsManager.SharedObject ().HideBanner ();
		interstatialad_bool = true;
		complete_menu.SetActive (false);
		fail_menu.SetActive (false);
		pause_menu.SetActive (false);
		start_menu.SetActive (false);
		gameplay_menu.SetActive (true);
		zoom_button.SetActive (true);
		shoot_button.SetActive (true);
		start_camera.SetActive (false);
		sliderzoom.SetActive (true);
		timer_bool = true;
	}

	// mission accomplished screen call
	public void mission_complete()
	{
		if(PlayerPrefs.GetInt("music") == 0)
		{
			if(musicbool)
			{
				music.PlayOneShot(bg_music, 2f);
				musicbool=false;
			}
		}
		
		if(PlayerPrefs.GetInt("music")==1)
		{
			music.Stop();
		}
		if(interstatialad_bool)
		{
			AdsManager.SharedObject().ShowAdmobInterstitial();
			interstatialad_bool = false;
		}
		AdsManager.SharedObject().ShowBanner();

		zoom_button.SetActive (false);
		shoot_button.SetActive (false);
		start_camera.SetActive (true);
		player.SetActive (false);

		lvl_detail_complt.text = leveltext.ToString ();
		complete_menu.SetActive (true);
		fail_menu.SetActive (false);
		pause_menu.SetActive (false);
		start_menu.SetActive(false);
		gameplay_menu.SetActive(false);
		sliderzoom.SetActive (false);

		zoom_img.enabled = false;
		
		// Time used is level_time minus remaining time, floored. For example, level_time 120 and
		// timer 87.4 give t_time -32.6, shown as 32.
		float t_time = timer-level_time;
		cmplt_time_count.text = (Mathf.FloorToInt (-t_time)).ToString();
		animals_count.text = (Application.loadedLevel == 2 ? enemy_vehicle_AI.counter_vehicles : enemy_AI.counter_enemies).ToString ();
		coin_text_cmplt.text = level_coin.ToString ();
		total_points.text = level_money.ToString ();

		// condition to check for star events according to the level timer
		if (timer <= 30) {
			star1.enabled = true;
			star2.enabled = false;
			star3.enabled = false;
			bonus = 0;
		}
		
		if (timer > 30 && timer <= 59) {
			star1.enabled = true;
			star2.enabled = true;
			star3.enabled = false;
			bonus = 0;
		}
		
		if (timer > 59 && timer <= 120) {
			star1.enabled = true;
			star2.enabled = true;
			star3.enabled = true;
			bonus = 1;
		}
		bonus_count.text = bonus.ToString ();


		// Each win adds one level and three energy, saved as floats under playerlevelpref and
		// playerenergypref.
		Menu_control_script_buttons.playerlevel++;
		
		PlayerPrefs.SetFloat("playerlevelpref",Menu_control_script_buttons.playerlevel);
		
		Menu_control_script_buttons.energylevel+=3;
		
		PlayerPrefs.SetFloat("playerenergypref",Menu_control_script_buttons.energylevel);

		// Winning scene 1, 2 or 3 writes 0 to the lock key of the next scene index; scene 4 writes
		// no key.
		if(Application.loadedLevel == 1)
		{
			PlayerPrefs.SetInt("L2Lock",0);
		}
		if(Application.loadedLevel == 2)
		{
			PlayerPrefs.SetInt("L3Lock",0);
		}

		if(Application.loadedLevel == 3)
		{
			PlayerPrefs.SetInt("L4Lock",0);
		}
	

		

	}

	/// <summary>
	/// Same sequence as pause, but with no interstitial and no resume path.
	/// </summary>
	public void level_failed()
	{
		if(PlayerPrefs.GetInt("music") == 0)
		{
			if(musicbool)
			{
				music.PlayOneShot(bg_music, 2f);
				musicbool=false;
			}
		}
		
		if(PlayerPrefs.GetInt("music")==1)
		{
			music.Stop();
		}
		AdsManager.SharedObject().ShowBanner();

		// Freezes the game 3 seconds after the fail screen appears; ReStart_Button and the next
		// scene's Start set timeScale back to 1.
		Invoke ("timedelay", 3);
		complete_menu.SetActive (false);
		fail_menu.SetActive (true);
		pause_menu.SetActive (false);
		start_menu.SetActive (false);
		gameplay_menu.SetActive (false);
		lvl_detail_f.text = leveltext.ToString ();
		animals_count_f.text =(Application.loadedLevel == 2 ? enemy_vehicle_AI.counter_vehicles : enemy_AI.counter_enemies).ToString ();
		coin_text_fail.text = level_coin.ToString ();
		money_text_fail.text = level_money.ToString ();

		// Removes one energy, once per scene load, through moneybool.
		if(moneybool)
		{
			Menu_control_script_buttons.energylevel --;
			moneybool = false;
		}

		start_camera.SetActive (true);
		head_text.enabled = false;
		body_text.enabled = false;
		zoom_button.SetActive (false);
		shoot_button.SetActive (false);
		zoom_img.enabled = false;
		sliderzoom.SetActive (false);
	}

	/// <summary>
	/// Reloads the current scene index, whose Start resets every static flag and counter.
	/// </summary>
	public void ReStart_Button()
	{
		music.PlayOneShot(bg_music, 2f);
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Main_Menu_Button()
	{
		music.PlayOneShot(bg_music, 2f);
		Application.LoadLevel (0);

		complete_menu.SetActive (false);
		fail_menu.SetActive (false);
		pause_menu.SetActive (false);
		start_menu.SetActive (false);
		gameplay_menu.SetActive (false);

		start_camera.GetComponent<Start_screen_camera> ().enabled = true;
	}


	/// <summary>
	/// Scene 4 is the last one, so instead of loading index 5 it shows coming_soon_menu, which
	/// delaycomingsoon hides 2 seconds later.
	/// </summary>
	public void Next_Button()
	{
		music.PlayOneShot(bg_music, 2f);
		if (Application.loadedLevel == 4) {
			coming_soon_menu.SetActive(true);
			Invoke("delaycomingsoon",2);
		}

		else
		{
			Application.LoadLevel (Application.loadedLevel + 1);

			complete_menu.SetActive (false);
			fail_menu.SetActive (false);
			pause_menu.SetActive (false);
			start_menu.SetActive (false);
			gameplay_menu.SetActive (false);
		}
	}

	public void delaycomingsoon()
	{
		coming_soon_menu.SetActive (false);
	}

	/// <summary>
	/// Target of the delayed Invoke calls in pause and fail. With timeScale at 0, Time.deltaTime is
	/// 0, so this class's countdown stops too.
	/// </summary>
	public void timedelay()
	{
		Time.timeScale = 0;				
	}


	/// <summary>
	/// Press and release swap zoomup and zoomdown and keep zoompress and zoomnotpress opposite.
	/// </summary>
	public void zoom_btn_down ()
	{
		zoomup.SetActive (true);
		zoomdown.SetActive (false);
		zoompress = true;
		zoomnotpress = false;
		
	}
	public void zoom_btn_up ()
	{
		zoomup.SetActive (false);
		zoomdown.SetActive (true);
		zoompress = false;
		zoomnotpress = true;
	}	
}
