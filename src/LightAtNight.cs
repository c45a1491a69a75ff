/*
 * Fades this Light to its starting intensity at night and to zero otherwise, switching it off at
 * zero.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class LightAtNight : MonoBehaviour
{
    public float fadeTime   = 1.0f;
    
    float      lerpTime       = 0.0f;        
    Light      lightComponent = null;
    float      lightIntensity = 0.0f;

	protected void Start()
	{
        lightComponent = GetComponent<Light>();
        // The editor intensity is the full level; since lerpTime starts at 0, the light still
        // ramps up even when it is already night.
        lightIntensity = lightComponent.intensity;
        lightComponent.enabled = TOD_Sky.Instance.IsNight;
    }

    protected void Update()
    {
        int dir = TOD_Sky.Instance.IsNight ? 1 : -1;
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);          
        lightComponent.intensity = Mathf.Lerp(0.0f, lightIntensity, lerpTime);
        lightComponent.enabled = lightComponent.intensity > 0;
    }
}
