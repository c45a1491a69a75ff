/*
 * Fades the particle emission rate to its starting value during day and to zero otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtDay : MonoBehaviour
{
	public float fadeTime   = 1.0f;

    float          lerpTime          = 0.0f;
    ParticleSystem particleComponent = null;
    float          particleEmission  = 0.0f;

	protected void Start()
	{
        particleComponent  = GetComponent<ParticleSystem>();
        particleEmission   = particleComponent.emissionRate;
        // Start sets the full rate by day, but Update then lerps from lerpTime 0, so emission
        // drops and ramps back up.
        particleComponent.emissionRate = TOD_Sky.Instance.IsDay ? particleEmission : 0;
    }

    protected void Update()
    {
        int dir = TOD_Sky.Instance.IsDay ? 1 : -1;
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);
        particleComponent.emissionRate = Mathf.Lerp(0.0f, particleEmission, lerpTime);
    }
}
