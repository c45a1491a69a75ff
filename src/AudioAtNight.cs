/*
 * Fades this object's AudioSource to its starting volume while TOD_Sky reports night, and to
 * silence otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioAtNight : MonoBehaviour
{
    public float fadeTime   = 1.0f;

    float      lerpTime       = 0.0f;
    AudioSource audioComponent = null;
    float      audioVolume   = 0.0f;

	protected void Start()
	{
        audioComponent = GetComponent<AudioSource>();
        audioVolume    = audioComponent.volume;
        audioComponent.enabled = TOD_Sky.Instance.IsNight;
    }

    protected void Update()
    {
        int dir = TOD_Sky.Instance.IsNight ? 1 : -1;
        // With fadeTime 2, lerpTime gains a half per second and reaches full volume after 2
        // seconds; Clamp01 keeps it within 0 to 1.
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);          
        audioComponent.volume = Mathf.Lerp(0.0f, audioVolume, lerpTime);
        audioComponent.enabled = audioComponent.volume > 0;
    }
}
