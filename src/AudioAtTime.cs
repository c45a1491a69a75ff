/*
 * Each frame sets the AudioSource volume from the Volume curve sampled at the sky's current hour,
 * and disables the source when the result is zero or below.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioAtTime : MonoBehaviour
{
    public AnimationCurve Volume = new AnimationCurve(new Keyframe(0, 0), new Keyframe(12, 1), new Keyframe(24, 0));
    
    AudioSource audioComponent = null;

	protected void Start()
	{
        audioComponent = GetComponent<AudioSource>();
    }

    protected void Update()
    {
        audioComponent.volume  = Volume.Evaluate(TOD_Sky.Instance.Cycle.Hour);
        audioComponent.enabled = audioComponent.volume > 0;
    }
}
