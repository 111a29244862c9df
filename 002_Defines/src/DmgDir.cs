/*
 * Points a damage-direction indicator toward the attacker and fades it out. Awake exposes the
 * instance through _this; StartDamageDir sets the rotation and restarts the fade, which Update
 * runs down.
 */
using UnityEngine;
using UnityEngine.UI;

public class DmgDir : MonoBehaviour
{
    private const float TIME_ANI = 1.0f;
    public static DmgDir _this;

    private Camera _camera;
    private Image _image;
    private bool _bRun;
    private float _fTime;

    void Awake()
    {
        _this = this;
    }

    private void Start()
    {
        _camera = SBattle._this._camera3D.GetComponent<Camera>();
        _image = GetComponent<Image>();
        AppUI.SetColorA(_image, 0.0f);
    }

    /// <summary>
    /// 데미지 받은 방향 UI처리
    /// </summary>
    /// <param name="tank">피격받은 탱크</param>
    /// <param name="v3AttakerPos_">적 전차 위치</param>
    public void StartDamageDir(Tank tank, Vector3 v3AttakerPos_)
    {
        Vector3 v3MyPos = tank.transform.localPosition;
        Vector3 vwDestPos = v3AttakerPos_;

        // The angle comes from the attacker-to-tank vector on the ground plane (x, z); adding 90
        // and the camera's yaw keeps the arrow relative to the current view. Example: vector (1,
        // 0, 0) gives 0, so the rotation is 90 plus the yaw.
        Vector3 direction = v3MyPos - vwDestPos; // 대상과 나의 방향을 구한다.
        float rotationZ = Mathf.Rad2Deg * Mathf.Atan2(direction.z, direction.x); // degree를 구한다.
        rotationZ = 90.0f + rotationZ;
        Quaternion rotZ = Quaternion.AngleAxis(rotationZ + _camera.transform.eulerAngles.y, Vector3.forward);

        transform.localRotation = rotZ; // 적용시킨다.

        _bRun = true;
        _fTime = TIME_ANI;
    }

    private void Update()
    {
        if (_bRun == false)
            return;

        _fTime -= Time.fixedDeltaTime;

        if (0.0f < _fTime)
        {
            AppUI.SetColorA(_image, _fTime / TIME_ANI);
        }
        else
        {
            AppUI.SetColorA(_image, 0.0f);
            _bRun = false;
        }
    }
}
