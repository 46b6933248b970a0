/*
 * Inspector data pairing a fan id with a Korean name and an explanation that defaults to empty.
 */
using UnityEngine;

public class NameTagFan : MonoBehaviour
{
	public ENUM.FanId id;
	public string NameOfKorea;
    
	public string Explain = string.Empty;
}
