/*
 * Fades the particle emission rate to its starting value while the sky's weather equals the chosen
 * type, and to zero otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtWeather : MonoBehaviour
{
    public float          fadeTime     = 1.0f;
    public TOD_WeatherType type;

    float          lerpTime          = 0.0f;
    ParticleSystem particleComponent = null;
    float          particleEmission  = 0.0f;

	protected void Start()
	{
        particleComponent  = GetComponent<ParticleSystem>();
        particleEmission   = particleComponent.emissionRate;
        // Weather of another type zeroes emission at once; a matching type keeps the editor rate,
        // though Update restarts the fade from zero.
        particleComponent.emissionRate = TOD_Sky.Instance.Components.Weather.Weather == type ? particleEmission : 0;
    }

    protected void Update()
    {
        int dir = TOD_Sky.Instance.Components.Weather.Weather == type ? 1 : -1;
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);
        particleComponent.emissionRate = Mathf.Lerp(0.0f, particleEmission, lerpTime);
    }
}
