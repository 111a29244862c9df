/*
 * Rotates the transform about z between its starting angle and the starting angle plus _fAngle. A
 * normalized time from 0 to 1 advances by _fVelocity per second. LEFT_RIGHT ping-pongs, LEFT ramps
 * up then jumps back to 0, and RIGHT ramps down then jumps to 1. A zero angle holds the original
 * rotation.
 */
using UnityEngine;

public class TutorialAniRotation : TutorialObject
{
	public enum E_SIDE
	{
		LEFT_RIGHT,
		LEFT,
		RIGHT
	}

	public E_SIDE			_eSide;
	public float			_fAngle;
	public float			_fVelocity	= 1.0f;
	private float			_fOriginAngleZ;

	private float			_fTime;
	/// <summary>
	/// True while _fTime is rising in LEFT_RIGHT mode.
	/// </summary>
	private bool			_bSide;

	void Start()
	{
		_fOriginAngleZ			= transform.localEulerAngles.z;
	}

	void Update()
	{
		if (_fAngle != 0.0f)
		{
			switch ( _eSide )
			{
			case E_SIDE.LEFT_RIGHT :
				if (_bSide)
				{
					_fTime		+= Time.deltaTime * _fVelocity;
					if (1.0f <= _fTime)
					{
						_fTime	= 1.0f;
						_bSide	= false;
					}
				}
				else
				{
					_fTime		-= Time.deltaTime * _fVelocity;
					if (0.0f >= _fTime)
					{
						_fTime	= 0.0f;
						_bSide	= true;
					}
				}
				break;

			case E_SIDE.LEFT :
				_fTime			+= Time.deltaTime * _fVelocity;
				if (1.0f <= _fTime)
				{
					_fTime	= 0.0f;
				}
				break;

			case E_SIDE.RIGHT :
				_fTime			-= Time.deltaTime * _fVelocity;
				if (0.0f >= _fTime)
				{
					_fTime	= 1.0f;
				}
				break;
			}

			Vector3		v3Angle				= transform.localEulerAngles;
			// Example: origin 10, angle 30 and time 0.5 give z = 25.
			v3Angle.z					= _fOriginAngleZ + _fAngle * _fTime;
			transform.localEulerAngles	= v3Angle;
		}
		else
		{
			Vector3		v3Angle				= transform.localEulerAngles;
			v3Angle.z					= _fOriginAngleZ;
			transform.localEulerAngles	= v3Angle;
		}
	}
}
