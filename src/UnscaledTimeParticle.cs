using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		// Only runs at normal or slowed time scale; above 1 the system keeps its own scaled
		// simulation, so fast-forward is not slowed back to real time.
		if(Time.timeScale <= 1)
			GetComponent<ParticleSystem>().Simulate(Time.unscaledDeltaTime, true, false);

	}

}
