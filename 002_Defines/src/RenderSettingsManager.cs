/*
 * Static helpers that write Unity's global RenderSettings: the ambient light color, and fog, which
 * is switched on.
 */
using UnityEngine;

public class RenderSettingsManager
{
	public static void	SetAmbientLight( Color color )
	{
		RenderSettings.ambientLight		= color;
	}

	public static void	SetFog( Color color, FogMode eFogMode = FogMode.Linear, float fFogDensity = 0.01f, float fFogStartDistance = 0f, float fFogEndDistance = 2400f )
	{
		RenderSettings.fog				= true;
		RenderSettings.fogColor			= color;
		RenderSettings.fogMode			= eFogMode;

		// Only the chosen mode's settings are written. Linear uses the start and end distances
		// (default 0 to 2400); exponential modes use density; other values stay as before.
		switch( eFogMode )
		{
		case FogMode.Linear:
				{
					RenderSettings.fogStartDistance	= fFogStartDistance;
					RenderSettings.fogEndDistance	= fFogEndDistance;
				}
				break;

		case FogMode.Exponential:
		case FogMode.ExponentialSquared:
				{
					RenderSettings.fogDensity		= fFogDensity;
				}
				break;
		}
	}
}
