/*
 * Shows this object's Renderer only while the sky's current weather equals the chosen type,
 * switching it at once each frame with no fade.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class RenderAtWeather : MonoBehaviour
{
    public TOD_WeatherType type;
    
    Renderer rendererComponent = null;

	protected void Start()
	{
       rendererComponent = GetComponent<Renderer>();
       rendererComponent.enabled = TOD_Sky.Instance.Components.Weather.Weather == type;
    }

    protected void Update()
    {
        rendererComponent.enabled = TOD_Sky.Instance.Components.Weather.Weather == type;
    }
}
