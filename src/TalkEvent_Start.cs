/*
 * Plays a sequence of dialogue lines. TalStart moves the view to this object, blocks clicks and
 * scrolling, takes a talk box from UIparent, shows the first line and hooks next onto the box's
 * click. Each click shows the following line, and after the last one TalkEnd restores input, runs
 * endingNotify and destroys the box.
 */
using UnityEngine;

public class TalkEvent_Start : MonoBehaviour {

	public string[] talks;
	private GameObject talkBox_instance;

	public EventDelegate endingNotify;
	
	private int i = 1;
	/// <summary>
	/// nextTalk indexes the next line to show. TalStart shows talks[0], so nextTalk starts at 1.
	/// </summary>
	private int nextTalk = 1;

	public void TalStart () {
		Scrolling.getInstance ().setpositionIgnoreX ( transform.position.y + 7.7f);
		Scrolling.getInstance ().clickDisabled_collider.SetActive (true);
		Scrolling.getInstance ().scrollingDisable ();

		talkBox_instance = UIparent.getInstance ().getinstance_Talkbox ();
		talkBox_instance.GetComponent<UILabel> ().text = talks [0];

		EventDelegate ed = new EventDelegate (next);
		talkBox_instance.GetComponent<UIButton> ().onClick.Add (ed);
		
	}

	public void TalkEnd() {
		Scrolling.getInstance ().clickDisabled_collider.SetActive (false);
		Scrolling.getInstance ().scrollingAble ();
		endingNotify.Execute ();
		Destroy (talkBox_instance);
	}

	public void next(){

		// With three lines, the clicks show talks[1] and then talks[2], and the third click ends
		// the talk; with a single line, the first click ends it.
		if (nextTalk == talks.Length) {
			TalkEnd (); return;
		}

		talkBox_instance.GetComponent<UILabel> ().text = talks [nextTalk++];
	}
 
}
