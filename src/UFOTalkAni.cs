using UnityEngine;

public class UFOTalkAni : MonoBehaviour {
	public GameObject[] talk;
	public UFO_UnderGround ufo;
	/// <summary>
	/// Starts at 1, so the first next() shows talk[1], not talk[0].
	/// </summary>
	private int i = 1;
	public void next()
	{
		// The call one past the last entry hands control back to ufo and destroys this.
		if(i < talk.Length)
		{
			visTak(i);

		}else if (i == talk.Length)
		{
			ufo.TalkEnd();
			Destroy(gameObject);
		}
		i++;
	}
	
	private void visTak(int n)
	{
		for(int i = 0; i<talk.Length; i++)
		{
			talk[i].SetActive(false);
		}
		talk[n].SetActive(true);
	}
}
