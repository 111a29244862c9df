/*
 * Moves a UI element's anchored position through a list of keyframes while enabled. In flicker
 * mode, each keyframe's fTime is how long to wait before snapping to the next keyframe's point.
 * Otherwise the position is linearly interpolated from keyframe _iSeq toward _iSeq + 1 over
 * keyframe _iSeq's fTime. SetEnable restarts at the first keyframe. Start adds one keyframe at the
 * current position if the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class STTutoAniMove
{
	public float fTime;
	public float x;
	public float y;

	public STTutoAniMove CopyTo()
	{
		STTutoAniMove stData = new STTutoAniMove();
		stData.fTime	= fTime;
		stData.x		= x;
		stData.y		= y;

		return stData;
	}

	public void CopyFrom(STTutoAniMove stData)
	{
		fTime	= stData.fTime;
		x		= stData.x;
		y		= stData.y;
	}
}

public class TutorialAniMove : TutorialObject
{
	public bool						_bRepeat;
	public bool						_bFlicker;
	public List<STTutoAniMove>		_listAniMove;

	// RectTransform.
	RectTransform					_rt;

	// Add.
	private bool					_bEnable		= false;
	private int						_iSeq			= 0;
	private float					_fTimeAni		= 0.0f;

	void Start()
	{
		_rt	= GetComponent<RectTransform>();

		if (_listAniMove.Count == 0)
		{
			STTutoAniMove stAniMove		= new STTutoAniMove();
			_listAniMove.Add( stAniMove );

			stAniMove.fTime				= 0.0f;
			stAniMove.x					= _rt.anchoredPosition.x;
			stAniMove.y					= _rt.anchoredPosition.y;
		}
	}

	void Update()
	{
		// Check enable.
		if (_bEnable == false)
			return;

		if (_bFlicker)
		{
			STTutoAniMove	stAniMove	= _listAniMove[_iSeq];

			// 시간.
			_fTimeAni	+= Time.deltaTime;
			if (_fTimeAni >= stAniMove.fTime)
			{
				_fTimeAni	= 0.0f;
				_iSeq++;

				if (_iSeq >= _listAniMove.Count)
				{
					_iSeq	= 0;
					// At the end of the list, the animation stays enabled only when repeating.
					_bEnable	= _bRepeat;
					if (_bRepeat == false)
						return;
				}

				stAniMove			= _listAniMove[_iSeq];
				Vector2		v2Pos	= _rt.anchoredPosition;
				v2Pos.x				= stAniMove.x;
				v2Pos.y				= stAniMove.y;
				_rt.anchoredPosition		= v2Pos;
			}
		}
		else
		{
			// Check key frame addition.
			if ((_iSeq + 1) < _listAniMove.Count)
			{
				// 시간.
				_fTimeAni	+= Time.deltaTime;

				STTutoAniMove	stAniMove0	= _listAniMove[_iSeq];
				// Example: fTime 2 and 0.5s elapsed give fT 0.25, so x going from 0 to 100 is set
				// to 25.
				float			fT			= _fTimeAni / stAniMove0.fTime;
				if (_fTimeAni < stAniMove0.fTime)
				{
					STTutoAniMove	stAniMove1	= _listAniMove[_iSeq + 1];

					Vector2		v2Pos	= _rt.anchoredPosition;
					v2Pos.x		= stAniMove0.x + (stAniMove1.x - stAniMove0.x) * fT;
					v2Pos.y		= stAniMove0.y + (stAniMove1.y - stAniMove0.y) * fT;
					_rt.anchoredPosition	= v2Pos;
				}
				else
				{
					_fTimeAni		= 0.0f;
					_iSeq++;
					// Without repeat, _iSeq stops at the last index and the guard above ends all
					// updates.
					if (_bRepeat && (_iSeq + 1) >= _listAniMove.Count)
						_iSeq		= 0;
				}
			}
		}
	}

	// TutorialObject.
	public override void	SetEnable()
	{
		_iSeq		= 0;
		_bEnable	= true;
	}

	public override void	SetDisable()
	{
		_bEnable	= false;
	}
}
