using UnityEngine;

/// <summary>
/// A UFO shop gadget. UFOShop finds each gadget by stuffName, shows it once built and calls
/// asycWithUFOShop after every upgrade.
/// </summary>
public abstract class UFOSTUFF : MonoBehaviour {
	public ENUM.UFO_Stuff stuffName;

	public abstract void asycWithUFOShop();
}
