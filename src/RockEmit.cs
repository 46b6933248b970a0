/*
 * Emits rock particles in bursts of 1 or 50; emitDisable asks for zero particles, so it emits
 * nothing.
 */
using UnityEngine;

public class RockEmit : MonoBehaviour {

	public ParticleSystem particle;

	public void emitLow(){
		particle.Emit (1);
	}

	public void emitHigh(){
		particle.Emit (50);
	}

	public void emitDisable(){
		particle.Emit (0);
	}

}
