/*
 * Fades this object's AudioSource in during day and out otherwise, turning the source off while it
 * is silent.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioAtDay : MonoBehaviour
{
    public float fadeTime   = 1.0f;
    
    float      lerpTime       = 0.0f;
    AudioSource audioComponent = null;
    float      audioVolume   = 0.0f;

	protected void Start()
	{
        audioComponent = GetComponent<AudioSource>();
        // The volume set in the editor becomes the fade's full level; because lerpTime starts at
        // 0, sound still ramps up from silence even when it is already day.
        audioVolume    = audioComponent.volume;
        audioComponent.enabled = TOD_Sky.Instance.IsDay;
    }

    protected void Update()
    {
        int dir = TOD_Sky.Instance.IsDay ? 1 : -1;
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);          
        audioComponent.volume = Mathf.Lerp(0.0f, audioVolume, lerpTime);
        audioComponent.enabled = audioComponent.volume > 0;
    }
}
