/*
 * Fades this object's AudioSource in while the sky's current weather equals the chosen type and
 * out when it differs, disabling the source once it is silent.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioAtWeather : MonoBehaviour
{
    public float          fadeTime     = 1.0f;
    public TOD_WeatherType type;

    float      lerpTime       = 0.0f;
    AudioSource audioComponent = null;
    float      audioVolume   = 0.0f;

	protected void Start()
	{
        audioComponent = GetComponent<AudioSource>();
        audioVolume    = audioComponent.volume;
        audioComponent.enabled = TOD_Sky.Instance.Components.Weather.Weather == type;
    }
    
    protected void Update()
    {
        // Only an exact match counts; any other weather type fades the sound out at the same rate.
        int dir = TOD_Sky.Instance.Components.Weather.Weather == type ? 1 : -1;
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);          
        audioComponent.volume = Mathf.Lerp(0.0f, audioVolume, lerpTime);
        audioComponent.enabled = audioComponent.volume > 0;
    }
}
