/*
 * Fades this object's Light in while the sky's weather equals the chosen type and out otherwise,
 * disabling it once intensity reaches zero.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class LightAtWeather : MonoBehaviour
{
    public float          fadeTime     = 1.0f;
    public TOD_WeatherType type;

    float      lerpTime       = 0.0f;
    Light      lightComponent = null;
    float      lightIntensity = 0.0f;

	protected void Start()
	{
        lightComponent = GetComponent<Light>();
        lightIntensity = lightComponent.intensity;
        lightComponent.enabled = TOD_Sky.Instance.Components.Weather.Weather == type;
    }

    protected void Update()
    {
        // When the weather changes away from type, intensity falls at the same rate it rose,
        // starting from wherever the fade stood.
        int dir = TOD_Sky.Instance.Components.Weather.Weather == type ? 1 : -1;
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);          
        lightComponent.intensity = Mathf.Lerp(0.0f, lightIntensity, lerpTime);
        lightComponent.enabled = lightComponent.intensity > 0;
    }
}
