/*
 * Each frame, draws one button per explosion prefab and spawns that prefab at (0, 2, 0) when its
 * button is clicked.
 */
using UnityEngine;

public class demoGUI : MonoBehaviour 
{
	public GameObject[] explosions;
	void OnGUI () 
	{
		
		// The first half goes in a left column and the rest on the right; for example, 5 prefabs
		// put 2 on the left and 3 on the right.
		for(int i = 0; i<explosions.Length/2; i++)
		{
		GUI.color = new Color(1,.75f,.5f);		
			if(GUI.Button(new Rect(10, 10+i*30, 100, 20), explosions[i].name))
			{
				Instantiate(explosions[i], new Vector3(0, 2f, 0), Quaternion.identity);
			}
		}
		
		int j = 0;
		for(int i = explosions.Length/2;i < explosions.Length; i++)
		{
			GUI.color = new Color(1,.75f,.5f);
			if(GUI.Button(new Rect(Screen.width - 120, 10+j*30, 100, 20), explosions[i].name))
			{
				Instantiate(explosions[i], new Vector3(0, 2f, 0), Quaternion.identity);
			}
			j++;
		}
	}
}
