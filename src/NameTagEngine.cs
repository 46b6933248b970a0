/*
 * Inspector data pairing an engine id with a Korean name and an explanation that defaults to
 * empty.
 */
using UnityEngine;

public class NameTagEngine : MonoBehaviour
{
	public ENUM.EngineId id;
	public string NameOfKorea;
    
	public string Explain = string.Empty;
}
