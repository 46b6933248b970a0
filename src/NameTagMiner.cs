/*
 * Inspector data pairing a miner id with its Korean display name.
 */
using UnityEngine;

public class NameTagMiner : MonoBehaviour {

	public ENUM.MinerId id;

	public string NameOfKorea;
}
