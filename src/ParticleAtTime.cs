/*
 * Each frame sets the emission rate from the Emission curve at the sky's hour; the default curve
 * gives 0 at hour 0 and 1 at hour 12.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtTime : MonoBehaviour
{
    public AnimationCurve Emission = new AnimationCurve(new Keyframe(0, 0), new Keyframe(12, 1), new Keyframe(24, 0));

    ParticleSystem particleComponent = null;

	protected void Start()
	{
        particleComponent  = GetComponent<ParticleSystem>();
    }

    protected void Update()
    {
        particleComponent.emissionRate = Emission.Evaluate(TOD_Sky.Instance.Cycle.Hour);
    }
}
