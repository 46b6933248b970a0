/*
 * Inspector data pairing a cargo id with its Korean display name.
 */
using UnityEngine;

public class NameTagCargo : MonoBehaviour
{
	public ENUM.CargoId id;
	public string NameOfKorea;
}
