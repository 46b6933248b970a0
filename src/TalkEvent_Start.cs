using UnityEngine;

public class TalkEvent_Start : MonoBehaviour {

	public string[] talks;
	private GameObject talkBax_instance;

	public EventDelegate endingNotify;
	
	private int i = 1;
	/// <summary>
	/// p indexes the next line to show. TalStart shows talks[0], so p starts at 1.
	/// </summary>
	private int p = 1;

	public void TalStart () {
		Scrolling.getInstance ().setpositionIgnoreX ( transform.position.y + 7.7f);
		Scrolling.getInstance ().clickDisabled_collider.SetActive (true);
		Scrolling.getInstance ().scrollingDisable ();

		talkBax_instance = UIparent.getInstance ().getinstance_Talkbox ();
		talkBax_instance.GetComponent<UILabel> ().text = talks [0];

		EventDelegate ed = new EventDelegate (next);
		talkBax_instance.GetComponent<UIButton> ().onClick.Add (ed);
		
	}

	public void TalkEnd() {
		Scrolling.getInstance ().clickDisabled_collider.SetActive (false);
		Scrolling.getInstance ().scrollingAble ();
		endingNotify.Execute ();
		Destroy (talkBax_instance.gameObject);
	}

	public void next(){

		// With three lines, the third click ends the talk instead of showing a line.
		if (p == talks.Length) {
			TalkEnd (); return;
		}

		talkBax_instance.GetComponent<UILabel> ().text = talks [p++];
	}
 
}
