/*
 * Drives an opening cutscene. The Animator starts, an animation event can stop it, and a click
 * resumes it. Other event targets fade audio, start the drill and fan, show paired objects and
 * move on to later scenes.
 */
using UnityEngine;
using System.Collections;

public class aniScene1 : MonoBehaviour {
	public AudioClip tap;
	public GameObject[] g1;
	public GameObject[] g2;
	public Animation drill;
	public GameObject fan;

	public AudioSource au;
	// Use this for initialization
	void Start () {
		GetComponent<Animator>().enabled = true;
		StartCoroutine("anistart");

		// In scene opening3 the Animator is switched off again, and each of the two running
		// anistart coroutines re-enables it after two seconds; in other scenes it runs at once.
		if (Application.loadedLevelName == "opening3") 
		{	
			GetComponent<Animator> ().enabled = false;
				StartCoroutine ("anistart");
		}
	}
	
	IEnumerator anistart()
	{
		yield return new WaitForSeconds(2);
		GetComponent<Animator>().enabled = true;
	}

		// Update is called once per frame
	void Update () {
		// A tap resumes the Animator only after animationStop or the opening3 pause has turned it
		// off.
		if (!GetComponent<Animator>().enabled && Input.GetMouseButtonDown(0))
		{
			GetComponent<Animator>().enabled = true;
		}
	}

	public void AudioFadeOut()
	{
		StartCoroutine("audioFadeout");
	}

	IEnumerator audioFadeout()
	{
		// Volume falls 0.4 per second, so a full volume of 1 reaches 0 in about 2.5 seconds.
		while (au.volume > 0)
		{
			au.volume -= Time.deltaTime * 0.4f;
			yield return null;
		}
	}

	public void animationStop()
	{

		GetComponent<Animator>().enabled = false;
	}

	public void onDrill()
	{
		drill.enabled = true;
		fan.GetComponent<RationObj>().enabled = true;
	}
	private void set(int i)
	{
		// g2 must be at least as long as g1, and i must index both arrays; only pair i stays
		// active.
		int j = 0;
		while (j < g1.Length)
		{
		g1[j].SetActive(false);
			g2[j].SetActive(false);
			j++;
		}
		g1[i].SetActive(true);
		g2[i].SetActive(true);

	}

	void loadnextMovie()
	{
		FileManager.getInstance().loadOpening2Scene();
	}

	void loadnextGame()
	{
		FileManager.getInstance().loadGameSceneOnOpening();
	}


	

	void loadmainscine()
	{
		Application.LoadLevel(0);
	}
}
