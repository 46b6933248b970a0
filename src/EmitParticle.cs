using UnityEngine;

public class EmitParticle : MonoBehaviour {

	public ParticleSystem particle;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Emits n particles at once as a burst, independent of the system's own emission rate.
	/// </summary>
	public void emit(int n){
		particle.Emit (n);
	}
}
