/*
 * Draws a unit icon's search and attack range circles on the battle command map, with a pulsing
 * wave over the search circle. Start gives each circle its own material built from a range-circle
 * shader. SetRange sizes, positions and colours the circles from the unit's ranges, scaled by a
 * distance factor read from _battleUICommand, so that property must be set first. SetRange keeps
 * the line thickness and inner radius in fields, and Update pushes those fields and the image
 * colours into the materials every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using ga.util;

public class TankCircle : MonoBehaviour
{
     /*표시할 유닛 아이콘의 원형 범위 처리*/ 
	protected BattleUICommand _battleUICommand;
    public Image _imgRangeSearch;
    public Image _imgRangeAttack;
    public Image _imgRangeSearchWave;
    private RectTransform _rtRangeSearch;
    private RectTransform _rtRangeAttack;
    private RectTransform _rtRangeSearchWave;
    public float _fThickness = .05f;
    protected float _fCurSearchThickness;
    protected float _fCurAttackThickness;
    protected float _fCurMinAttack;
    protected float _fTime;
	protected bool _bIsMadeGameObject = false;
	protected bool _bIsActive = true;
	public BattleUICommand BattleUICommand{set{_battleUICommand = value;}}

	/// <summary>
	/// Stores the requested state but toggles the GameObject only once Start has run; before that,
	/// Start applies the stored value itself.
	/// </summary>
	public void SetActiveTankCircle(bool bActive)
	{
		_bIsActive = bActive;
		if(_bIsMadeGameObject == true)
		{
			gameObject.SetActive(_bIsActive);	
		}
	}

	private void Start()
	{
		_rtRangeSearch = _imgRangeSearch.GetComponent<RectTransform>();
        _rtRangeAttack = _imgRangeAttack.GetComponent<RectTransform>();
        _rtRangeSearchWave = _imgRangeSearchWave.GetComponent<RectTransform>();

        Shader circle_shader = Shader.Find("HUE/range_circle");
        _imgRangeSearch.material = new Material(circle_shader);
        _imgRangeSearch.material.SetColor("_color", _imgRangeSearch.color);
        _imgRangeSearch.material.SetFloat("_lineThickness", _fCurSearchThickness);
        _imgRangeSearch.material.SetFloat("_minDist", 0);
        _imgRangeSearch.material.SetFloat("_maxDist", 50);
        _imgRangeSearch.material.SetInt("_fill", 0);

        _imgRangeAttack.material = new Material(circle_shader);
        _imgRangeAttack.material.SetColor("_color", _imgRangeAttack.color);
        _imgRangeAttack.material.SetFloat("_lineThickness", _fCurAttackThickness);
        _imgRangeAttack.material.SetFloat("_minDist", _fCurMinAttack);
        _imgRangeAttack.material.SetFloat("_maxDist", 50);
        _imgRangeAttack.material.SetInt("_fill", 1);
		_bIsMadeGameObject = true;
		SetActiveTankCircle(_bIsActive);
	}
	private void Update()
	{
		// Time advances at 0.2 per second, so the wave grows from scale 0 to 1 over five seconds.
		// It is then hidden while _fTime is between 1 and 1.2, about one more second, and
		// subtracting 1.2 keeps the remainder so the cycle restarts smoothly.
		_fTime += Time.deltaTime * 0.2f;
		float fCurScale = 0;
		if(_fTime>1)
		{
			_imgRangeSearchWave.enabled = false;
			if(_fTime>1.2f)
				_fTime-=1.2f;
		}
		else 
		{
			_imgRangeSearchWave.enabled = true;
        	fCurScale = _fTime;
		}
        _rtRangeSearchWave.transform.localScale = new Vector3(fCurScale, fCurScale, 1.0f);
		// Alpha falls as the wave grows, from 1.2 at scale 0 to 0.2 at full size.
		AppUI.SetColorA(_imgRangeSearchWave, 1.2f-fCurScale);
        // Values are re-sent every frame so that anything SetRange or a colour change wrote later
        // reaches the shader.
        _imgRangeSearch.material.SetFloat("_lineThickness", _fCurSearchThickness);
        _imgRangeSearch.material.SetColor("_color", _imgRangeSearch.color);
        _imgRangeAttack.material.SetFloat("_lineThickness", _fCurAttackThickness);
        _imgRangeAttack.material.SetFloat("_minDist", _fCurMinAttack);
        _imgRangeAttack.material.SetColor("_color", _imgRangeAttack.color);
	}

	public void SetRange(UnitIcon tankIcon)
    {
        if (null == tankIcon)
        {
            return;
        }

		_fTime = 0;

		float fDistance = _battleUICommand.TerrainDistance_To_CommandMapDistance();

		// Search Range
        float fSearchRange = tankIcon._tank._searchRange.GetRange()*2;
		// Capa is a percentage multiplier; for example, a top-broken capa of 40 gives 0.4 and
		// shrinks the circle to 40 percent. A non-positive top-broken value falls back to full
		// size, and the grey colouring further down marks that case instead.
		float fCapa = 1;
        if (tankIcon._tank.IsTopBroken())
        {
            fCapa = tankIcon._tank.GetTopBroken_Capa() * 0.01f;
			if(fCapa <= 0)
			{
				fCapa = 1;
			}
        }
		else if(tankIcon._tank.IsDead == true && 0 < tankIcon._tank.CurDeadSearch_Capa)
		{
			fCapa = tankIcon._tank.CurDeadSearch_Capa * 0.01f;
		}
		fSearchRange *= fCapa;

		// These are fetched here as well because SetRange can run before Start has cached them.
		if(null == _rtRangeSearch)
		{
			_rtRangeSearch = _imgRangeSearch.GetComponent<RectTransform>();
		}

		if(null == _rtRangeSearchWave)
        {
            _rtRangeSearchWave = _imgRangeSearchWave.GetComponent<RectTransform>();
        }


		_rtRangeSearch.localPosition = new Vector3(tankIcon.transform.localPosition.x, tankIcon.transform.localPosition.y, tankIcon.transform.localPosition.z);
        _rtRangeSearch.sizeDelta = new Vector2(fSearchRange * fDistance, fSearchRange * fDistance);
        _rtRangeSearchWave.sizeDelta = _rtRangeSearch.sizeDelta;
        // Dividing by the width keeps the drawn line equally thick at any circle size; for
        // example, 0.05 × 100 / 200 gives 0.025 for a 200-wide circle.
        _fCurSearchThickness = (_fThickness * 100) / _rtRangeSearch.sizeDelta.x;
        _imgRangeSearch.material.SetFloat("_lineThickness", _fCurSearchThickness);
        _imgRangeSearch.material.SetFloat("_minDist", 0);
        
		// Attack Range
        if(null == _rtRangeAttack)
		{
			_rtRangeAttack = _imgRangeAttack.GetComponent<RectTransform>();
		}

		// 스킬추가후,타워가 아닌경우에, 공격범위 원 추가로 그림 
		if( false == ga.util.Singleton<SequenceManager>.instance.IsSkillTank(tankIcon._tank._iTankId) )
        {
			_rtRangeAttack.gameObject.SetActive(true);
			float fAttackRange = tankIcon._tank._attackRange.GetRangeMax()*2;
			float fAttackRangeMin = tankIcon._tank._attackRange.GetRangeMin()*2;
			_rtRangeAttack.localPosition = _rtRangeSearch.localPosition;
        	_rtRangeAttack.sizeDelta = new Vector2(fAttackRange * fDistance, fAttackRange * fDistance);
			Vector2 fMinPivot = Vector2.zero;
			if(fAttackRangeMin != 0)
			{
				float percSize = fAttackRange / fAttackRangeMin;
				float ff = percSize*0.5f - 0.5f;
				fMinPivot.x = -ff;
				fMinPivot.y = -ff;
			}
			
			_fCurAttackThickness = (_fThickness * 100) / _rtRangeAttack.sizeDelta.x;
			_imgRangeAttack.material.SetFloat("_lineThickness", _fCurAttackThickness);
			// The shader's outer edge is 50 (_maxDist), so the inner cut-out is scaled to that;
			// for example, min 2 and max 8 give 50 × 2 / 8 = 12.5.
			_fCurMinAttack = 50 * fAttackRangeMin / fAttackRange;
			_imgRangeAttack.material.SetFloat("_minDist", _fCurMinAttack);
		}
		else
		{
			_rtRangeAttack.gameObject.SetActive(false);
		}
        
		// Dead units get a grey attack circle, and their search circle stays blue only while dead
		// search capa remains. For living units, zero top-broken capa greys the search circle and
		// collapses the wave. Zero weapon-broken capa greys the attack circle; otherwise it is
		// red.
		if (tankIcon._tank.IsDead == true)
        {
			if(true == _rtRangeAttack.gameObject.activeSelf)
			{
				AppUI.SetColor(_imgRangeAttack, Color.gray);
			}
			if(tankIcon._tank.CurDeadSearch_Capa <= 0)
			{
				AppUI.SetColor(_imgRangeSearch, Color.gray);
			}
			else
			{
				Color circleColor = new Color(103/255.0f, 109/255.0f, 219/255.0f, 1);
				AppUI.SetColor(_imgRangeSearch, circleColor);
			}
		}
		else
		{
			if (tankIcon._tank.IsTopBroken() && tankIcon._tank.GetTopBroken_Capa() <= 0)
			{
				AppUI.SetColor(_imgRangeSearch, Color.gray);
				_rtRangeSearchWave.sizeDelta = Vector2.zero;
			}
			else
			{
				Color circleColor = new Color(103/255.0f, 109/255.0f, 219/255.0f, 1);
				AppUI.SetColor(_imgRangeSearch, circleColor);
			}
			if(true == _rtRangeAttack.gameObject.activeSelf)
			{
				if (tankIcon._tank.IsWeaponBroken() && tankIcon._tank.GetWeaponBroken_Capa() <= 0)
				{
					AppUI.SetColor(_imgRangeAttack, Color.gray);
				}
				else
				{
					AppUI.SetColor(_imgRangeAttack, Color.red);
				}
			}
		}
        // The shader draws with its _color property, so the image colours set above are copied
        // into it here.
        _imgRangeSearch.material.SetColor("_color", _imgRangeSearch.color);
        _imgRangeAttack.material.SetColor("_color", _imgRangeAttack.color);

    }
}
