/*
 * Saves the game through FileManager every 300 seconds, without end, and shows a toast after each
 * save; the coroutine is started by its name, so renaming auto breaks it.
 */
using System.Collections;
using UnityEngine;


public class autosave : MonoBehaviour
{
    private FileManager file;
    // Use this for initialization
    private void Start()
    {
        file = FileManager.getInstance();
        StartCoroutine("auto");
    }

    private IEnumerator auto()
    {
        while (true)
        {
            yield return new WaitForSeconds(300f);  //이 부분이 지연
            file.save();
            AndroidManager.getInstance.toast("자동저장..");
        }
       
    }
}
