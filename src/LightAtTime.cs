/*
 * Each frame sets the Light's intensity from the Intensity curve at the sky's hour and disables
 * the light at zero; the default curve peaks at hour 12.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class LightAtTime : MonoBehaviour
{
    public AnimationCurve Intensity = new AnimationCurve(new Keyframe(0, 0), new Keyframe(12, 1), new Keyframe(24, 0));
    
    Light      lightComponent = null;

	protected void Start()
	{
        lightComponent = GetComponent<Light>();
    }

    protected void Update()
    {
        lightComponent.intensity = Intensity.Evaluate(TOD_Sky.Instance.Cycle.Hour);
        lightComponent.enabled = lightComponent.intensity > 0;
    }
}
