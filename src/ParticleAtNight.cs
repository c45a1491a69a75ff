/*
 * Fades the particle emission rate to its starting value at night and to zero by day; the system
 * itself stays enabled.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtNight : MonoBehaviour
{
	public float fadeTime   = 1.0f;

    float          lerpTime          = 0.0f;
    ParticleSystem particleComponent = null;
    float          particleEmission  = 0.0f;

	protected void Start()
	{
        particleComponent  = GetComponent<ParticleSystem>();
        particleEmission   = particleComponent.emissionRate;
        particleComponent.emissionRate = TOD_Sky.Instance.IsNight ? particleEmission : 0;
    }

    protected void Update()
    {
        int dir = TOD_Sky.Instance.IsNight ? 1 : -1;
        // Example: fadeTime 2 and a starting rate of 10 give a rate of 5 after one second of
        // night.
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);
        particleComponent.emissionRate = Mathf.Lerp(0.0f, particleEmission, lerpTime);
    }
}
