/*
 * Fades this object's Light to its starting intensity during day and to zero otherwise, switching
 * it off at zero.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class LightAtDay : MonoBehaviour
{
    public float fadeTime   = 1.0f;
    
    float      lerpTime       = 0.0f;        
    Light      lightComponent = null;
    float      lightIntensity = 0.0f;

	protected void Start()
	{
        lightComponent = GetComponent<Light>();
        lightIntensity = lightComponent.intensity;
        lightComponent.enabled = TOD_Sky.Instance.IsDay;
    }

    protected void Update()
    {
        int dir = TOD_Sky.Instance.IsDay ? 1 : -1;
        // Example: with fadeTime 4, lerpTime moves a quarter per second, so full intensity takes 4
        // seconds.
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);          
        lightComponent.intensity = Mathf.Lerp(0.0f, lightIntensity, lerpTime);
        lightComponent.enabled = lightComponent.intensity > 0;
    }
}
