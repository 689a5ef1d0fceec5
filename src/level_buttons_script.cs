/*
 * Drives the level-select screen. Each lvl_n_btn shows that level's description and rewards, sets
 * a request flag that Update consumes on the next frame to animate only that button, and records
 * the choice for begin_button, which loads the matching scene index. Tutorial hands show until
 * their PlayerPrefs keys are set to 1.
 */
using UnityEngine;
using UnityEngine.UI;


public class level_buttons_script : MonoBehaviour
{
	private Vector3 rotationEuler;


	public GameObject[] lvlbtns;
	
	/// <summary>
	/// L1 to L4 are requests that Update clears after one use. L01 to L04 hold the selection and
	/// are cleared together, so only the last chosen level is true.
	/// </summary>
	bool L1, L2, L3, L4;
	bool L01, L02, L03, L04;

	public Text money_Lvl_txt, coin_Lvl_txt,lvl_des;
	public GameObject hand2,hand3;

	void Start ()
	{
		foreach (GameObject LevelBtns in lvlbtns) {
			
			LevelBtns.GetComponent<Animator> ().enabled = false;
		}
		hand2.SetActive (true);
		hand3.SetActive (false);


		// GetInt gives 0 for a missing key, so hand2 shows on a first visit; choosing level 1 sets
		// its key, and hand3 then shows until begin_button sets its own key.
		if (PlayerPrefs.GetInt ("hand2") == 0) {
			hand2.SetActive (true);
		} 
		else {
			hand2.SetActive (false);
		}
		}

	void Update ()
	{
		if (L1) {
			
			foreach (GameObject LevelBtns in lvlbtns) {
				
				// The added term is always zero, so each button's rotation is set to
				// rotationEuler, which keeps its initial zero value.
				rotationEuler += Vector3.forward * 0f * Time.deltaTime;
				LevelBtns.transform.rotation = Quaternion.Euler (rotationEuler);
				LevelBtns.GetComponent<Animator> ().enabled = false;
				
			}
			
			L1 = false;
			
			lvlbtns [0].GetComponent<Animator> ().enabled = true;
		}
		
		if (L2) {
			
			foreach (GameObject LevelBtns in lvlbtns) {
				
				rotationEuler += Vector3.forward * 0f * Time.deltaTime;
				LevelBtns.transform.rotation = Quaternion.Euler (rotationEuler);
				LevelBtns.GetComponent<Animator> ().enabled = false;

			}
			
			L2 = false;
			
			
			lvlbtns [1].GetComponent<Animator> ().enabled = true;
		}
		
		if (L3) {
			
			foreach (GameObject LevelBtns in lvlbtns) {
				
				rotationEuler += Vector3.forward * 0f * Time.deltaTime;
				LevelBtns.transform.rotation = Quaternion.Euler (rotationEuler);
				LevelBtns.GetComponent<Animator> ().enabled = false;

			}
			
			L3 = false;
			
			
			lvlbtns [2].GetComponent<Animator> ().enabled = true;
		}
		
		if (L4) {
			
			foreach (GameObject LevelBtns in lvlbtns) {
				
				rotationEuler += Vector3.forward * 0f * Time.deltaTime;
				LevelBtns.transform.rotation = Quaternion.Euler (rotationEuler);
				LevelBtns.GetComponent<Animator> ().enabled = false;

			}
			
			L4 = false;
			
			
			lvlbtns [3].GetComponent<Animator> ().enabled = true;
		}
		
		}

	public void lvl_1_btn ()
	{
		lvl_des.text = "The Art of War : Clear barrack";
		money_Lvl_txt.text = "24";
		coin_Lvl_txt.text = "240";
		L1 = true;
		L01 = L02 = L03 = L04 = false;
		L01 = true;
		PlayerPrefs.SetInt ("hand2", 1);
		hand2.SetActive (false);

		if (PlayerPrefs.GetInt ("hand3") == 0) {
			hand3.SetActive (true);
		} 
		else {
			hand3.SetActive (false);
		}
	}
	public void lvl_2_btn ()
	{
		lvl_des.text = "Lone Survivor : Destroy Vehicles";
		money_Lvl_txt.text  = "12";
		coin_Lvl_txt.text = "120";
		L2 = true;
		L01 = L02 = L03 = L04 = false;
		L02 = true;
	}
	
	public void lvl_3_btn ()
	{
		lvl_des.text = "Command Tactics : Get papers";
		money_Lvl_txt.text = "24";
		coin_Lvl_txt.text = "240";
		L3 = true;
		L01 = L02 = L03 = L04 = false;
		L03 = true;
	}
	public void lvl_4_btn ()
	{
		lvl_des.text = "Old One's Army : Push Enemies back" ;
		money_Lvl_txt.text = "24";
		coin_Lvl_txt.text = "240";
		L4 = true;
		L01 = L02 = L03 = L04 = false;
		L04 = true;
	}
	

	/// <summary>
	/// The hand3 key is set even when no level was chosen; in that case no scene loads.
	/// </summary>
	public void begin_button ()
	{	PlayerPrefs.SetInt ("hand3", 1);
		
		if (L01) 
			Application.LoadLevel (1);

		if (L02) 
			Application.LoadLevel (2);

		if (L03) 
			Application.LoadLevel (3);

		if (L04) 
			Application.LoadLevel (4);
	}
}
