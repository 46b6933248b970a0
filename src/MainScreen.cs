/*
 * Title screen controls: starting hides the button, turns off the GUI camera and loads the opening
 * scene, and resetting clears progress through FileManager and puts back the plain start label.
 */
using UnityEngine;

public class MainScreen : MonoBehaviour {
	
	public Camera guicam;
	
	public UILabel label_startbtn;
	public GameObject btn_start;
	public GameObject panel_reset;
	
	private bool isRooting;
	
	// Use this for initialization
	void Start () {	
		setStartButton ();
	}
	
	public void StartGame(){
		btn_start.SetActive (false);
		guicam.enabled = false;
		FileManager.getInstance().loadOpeningScene ();
	}
	
	public void checkRooting(string isroot){
		
		// Only the exact string "true" sets the flag; anything else, null included, clears it.
		if(isroot == "true"){
			isRooting = true;
		}else{
			isRooting = false;
		}
		
	}
	
	private void setStartButton () {
		// For a returning player, the label shows the depth saved under the PlayerPrefs key
		// "depth"; on a first run it is left as it is.
		if (! FileManager.isFirst())
			label_startbtn.text = "시작 (" + PlayerPrefs.GetInt("depth") + "Km)";
		
	}
	
	public void resetGame(){
		FileManager.getInstance ().resetGame ();
		label_startbtn.text = "시작";
		close_Panel_reset ();
	}
	
	public void Open_panel_reset(){
		panel_reset.SetActive (true);
	}
	public void close_Panel_reset(){
		panel_reset.SetActive (false);
	}
	
	public void exit(){
		Application.Quit ();
	}
	

}
