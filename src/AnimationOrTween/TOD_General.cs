/*
 * Declares option enums that carry no behavior of their own. The three in the AnimationOrTween
 * namespace pair a playback direction with enable and disable choices. The TOD_ ones at global
 * scope list sky, lighting, fog, weather, cloud and quality settings.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle  =  0,
		Forward =  1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay,
		IgnoreDisabledState,
	}

	public enum DisableCondition
	{
		/// <summary>
		/// These share -1 and 1 with Direction.Reverse and Direction.Forward, so the two enums can
		/// be compared as integers.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable =  0,
		DisableAfterForward = 1,
	}
}

public enum TOD_AmbientType
{
	None,
	Color,
	Gradient,
	Spherical,
}

public enum TOD_ColorSpaceType
{
	Auto,
	Linear,
	Gamma,
}

public enum TOD_ColorRangeType
{
	Auto,
	HDR,
	LDR
}

public enum TOD_FogType
{
	None,
	Color,
	Directional
}

public enum TOD_ReflectionType
{
	None,
	Cubemap
}

public enum TOD_StarsPositionType
{
	Static,
	Rotating
}

public enum TOD_MoonPositionType
{
	OppositeToSun,
	Realistic
}

public enum TOD_SkyQualityType
{
	PerVertex,
	PerPixel
}

/// <summary>
/// Custom comes first, so it is 0, the value an uninitialized field of this type holds.
/// </summary>
public enum TOD_WeatherType
{
	Custom,
	Clear,
	Storm,
	Dust,
	Fog
}

public enum TOD_CloudType
{
	Custom,
	None,
	Few,
	Scattered,
	Broken,
	Overcast
}

public enum TOD_CloudQualityType
{
	Fastest,
	Density,
	Bumped
}

public enum TOD_MeshQualityType
{
	Low,
	Medium,
	High
}
