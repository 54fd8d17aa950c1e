using UnityEngine;
// particles with more energy than burstEnergy are removed and spawn explosionObject

public class findcollideparticles : MonoBehaviour {
	public float burstEnergy = 10.0f;
	public Transform explosionObject;

	void  LateUpdate (){
		var particles = particleEmitter.particles;
		// Sized to the full array so every particle can be kept in the worst case.
		var remainingParticleIndices = new int[particles.Length];
		var numberOfRemainingParticles = 0;
		for (var i=0; i<particleEmitter.particleCount; i++)
		{			
			var particle = particles[i];
			// A particle exactly at burstEnergy is kept; only strictly higher energy bursts.
			if (particle.energy <= burstEnergy)
			{
				remainingParticleIndices[numberOfRemainingParticles] = i;
				++numberOfRemainingParticles;
			}
			else
			{
				// This colour change is lost, since the particle is not copied to the output
				// array.
				particles[i].color = Color.yellow;
				if (explosionObject) // if there is an object then instantiate it.
   	 				// Spawn the object at the particle with an identity rotation.
				Instantiate(explosionObject, particle.position, Quaternion.identity);
			}
		}
		var outputParticles = new Particle[numberOfRemainingParticles];
		for(var index=0; index<numberOfRemainingParticles; ++index)
		{
			outputParticles[index] = particles[remainingParticleIndices[index]];
		}
		
		// Writing back a shorter array is what removes the burst particles from the emitter.
		particleEmitter.particles = outputParticles;
	}
}
