/*
 * Tracks the ground slope under a body and turns it into a tilt rotation.
 * UpdatePlaneNormalTraceInfo sphere-casts down from three points against the background layer and
 * stores the normals into registered entries whose collider is named Collider_0 or Collider_1.
 * UpdateTrace smooths each entry's normal over a sliding window, averages the entries, and builds
 * a rotation that keeps the base yaw but tilts to that average. ClearTraceInfo drops the smoothing
 * history and resets the output to the transform's own rotation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Defines;


public class PlaneNormalTracer : BaseMonoBehaviour {
  #region << Class Member >>
  [System.Serializable]
  private class PlaneNormalTraceInfo {
    public Collider collider;
    public Vector3 cur_plane_normal = Vector3.up;
    public List<Vector3> plane_normal_list;
    public Vector3 plane_normal_sum = Vector3.zero;
  }
  #endregion

  #region << Public Member >>
  /// <summary>
  /// Degrees per second for easing from i_BaseRotation toward the target; NaN or infinity disables
  /// the easing, and the target is used directly.
  /// </summary>
  public float _fAnimationAngle = float.PositiveInfinity;       // animation speed [nonzero/infinity/-`error]

  /// <summary>
  /// Maximum tilt in degrees away from upright; NaN or infinity disables the cap.
  /// </summary>
  public float m_TraceAngleLimit = float.PositiveInfinity;      // animation speed limit (The trace to prevent divergence)
  /// <summary>
  /// Hit normals more than this many degrees from up are ignored; 89.5 accepts nearly vertical
  /// surfaces.
  /// </summary>
  public float m_PlaneAngleLimit = 89.5f;                       // angle limit of normal plane
  /// <summary>
  /// Size of each entry's moving-average window; zero or less disables averaging and uses the
  /// current normal directly.
  /// </summary>
  public int m_PlaneNormalListMax = 20;                         // # (plane normal list max buffer)

  public Quaternion _quaTraceLocalRotation = Quaternion.identity;
  public Vector3 _v3TraceLocalForward = Vector3.forward;

  public Vector3 _v3HighestPos = Vector3.zero;
  #endregion

  #region << Private Member >>
  private List<PlaneNormalTraceInfo> _listPlaneNormalTraceInfo;
  #endregion

  #region << MonoBehaviour >>
  void Awake() {
    _listPlaneNormalTraceInfo = new List<PlaneNormalTraceInfo>();
  }

  protected override void _Start() {
    _quaTraceLocalRotation = transform.localRotation;
    _v3TraceLocalForward = transform.forward;

    _v3HighestPos = transform.position;
  }
  #endregion

  #region << Public >>
  public void UpdateTrace(Quaternion i_BaseRotation, float i_DeltaTime) {
    if(null == _listPlaneNormalTraceInfo) return;

    _quaTraceLocalRotation = i_BaseRotation;


    /** Get normal planes (Target normal) */
    Vector3 v3_PlaneNormal = Vector3.up;
    if(_listPlaneNormalTraceInfo.Count > 0) {
      Vector3 v3_VectorSum = Vector3.zero;

      foreach(PlaneNormalTraceInfo _PlaneNormalInfo in _listPlaneNormalTraceInfo) {
        if(m_PlaneNormalListMax > 0) {
          // A running sum plus a first-in-first-out list gives the window mean without re-adding:
          // with a window of 20, the 21st sample adds its normal and subtracts the oldest.
          _PlaneNormalInfo.plane_normal_sum += _PlaneNormalInfo.cur_plane_normal;
          _PlaneNormalInfo.plane_normal_list.Add(_PlaneNormalInfo.cur_plane_normal);

          while(_PlaneNormalInfo.plane_normal_list.Count > m_PlaneNormalListMax) {
            _PlaneNormalInfo.plane_normal_sum -= _PlaneNormalInfo.plane_normal_list[0];
            _PlaneNormalInfo.plane_normal_list.RemoveAt(0);
          }

          v3_VectorSum += _PlaneNormalInfo.plane_normal_sum / (float) _PlaneNormalInfo.plane_normal_list.Count;
        }
        else {
          _PlaneNormalInfo.plane_normal_list.Clear();
          _PlaneNormalInfo.plane_normal_sum = Vector3.zero;

          v3_VectorSum += _PlaneNormalInfo.cur_plane_normal;
        }

        // Between samples the stored normal relaxes toward up at 15 degrees per second times the
        // window size (300 degrees per second for 20). An entry that is no longer refreshed by a
        // hit therefore flattens out.
        _PlaneNormalInfo.cur_plane_normal = Vector3.RotateTowards(_PlaneNormalInfo.cur_plane_normal, Vector3.up, (float) (Math.PI / 12) * Mathf.Max(m_PlaneNormalListMax, 1) * i_DeltaTime, 0);
      }

      v3_PlaneNormal = v3_VectorSum / (float) _listPlaneNormalTraceInfo.Count;
    }


    /** Reset of Y-axis(하늘 방향) on the normal plane */
    Vector3 v3_TargetNormal = Quaternion.Euler(0, -i_BaseRotation.eulerAngles.y, 0) * v3_PlaneNormal;


    /** Get a look rotation (Target rotation) */
    Quaternion quaTargetRotation = Quaternion.FromToRotation(Vector3.up, v3_TargetNormal);
    // Rebuilding from Euler angles keeps the tilt's x and z but replaces yaw with the base yaw, so
    // the slope tilt does not turn the body.
    quaTargetRotation.eulerAngles = new Vector3(quaTargetRotation.eulerAngles.x,
      i_BaseRotation.eulerAngles.y,
      quaTargetRotation.eulerAngles.z);


    /** [Animation option] to rotateTowards(Interpolating advance) */
    if(!(Single.IsNaN(_fAnimationAngle) || Single.IsInfinity(_fAnimationAngle))) {
      quaTargetRotation = Quaternion.RotateTowards(i_BaseRotation, quaTargetRotation, _fAnimationAngle * i_DeltaTime);
    }


    /** [Chattering prevention option] to rotate away towards Y axes. (To rotateTowards of side decline) */
    if(!(Single.IsNaN(m_TraceAngleLimit) || Single.IsInfinity(m_TraceAngleLimit))) {
      // Rotating from the yaw-only orientation toward the target by at most the limit caps the
      // tilt: a 30 degree slope with a 10 degree limit yields a 10 degree tilt.
      quaTargetRotation = Quaternion.RotateTowards(Quaternion.Euler(0, quaTargetRotation.eulerAngles.y, 0), quaTargetRotation, m_TraceAngleLimit);
    }


    _quaTraceLocalRotation = quaTargetRotation;
    _v3TraceLocalForward = _quaTraceLocalRotation * Vector3.forward;
  }

  public void UpdatePlaneNormalTraceInfo(Transform i_Transform) {
    if(null == _listPlaneNormalTraceInfo) return;
    if(_listPlaneNormalTraceInfo.Count <= 0) {
      return;
    }


    float _fRadius = 1.0f;
    float _fRange = 1.0f;
    float _fFloorHeight = Tank.COLLIDER_POSITION_Y + Tank.COLLIDER_RADIUS;
    float _fCollidersZ = Tank.COLLIDER_HEIGHT / 2f / i_Transform.localScale.z;


    Vector3 _v3PadDirection = i_Transform.TransformDirection(Vector3.down);


    float _fDistance = (_fRadius + _fRange + Tank.COLLIDER_RADIUS * 2f) * i_Transform.localScale.y;
    Vector3[] _v3Positions = {
      new Vector3(-0.5f, _fFloorHeight, _fCollidersZ),
      new Vector3(0.5f, _fFloorHeight, _fCollidersZ),
      new Vector3(0, _fFloorHeight, 0)
    };

    // Two slots: probes 0 and 1 fill them, then the centre probe 2 blends its normal into both by
    // halving the sum.
    Vector3[] _v3PlaneNormals = { Vector3.zero, Vector3.zero, };
    _v3HighestPos = i_Transform.position;
    for(int i = 0; i < _v3Positions.Length; ++i) {
      _v3Positions[i] = i_Transform.TransformPoint(_v3Positions[i]);


      RaycastHit _RaycastHit;
      if(Physics.SphereCast(_v3Positions[i], _fRadius, _v3PadDirection, out _RaycastHit, Mathf.Infinity, 1 << Define.LAYER_BG)) {
        switch(i) {
        case 0:
        case 1:
          _v3PlaneNormals[i] = _RaycastHit.normal;
          break;
        case 2:
          for(int j = 0; j < _v3PlaneNormals.Length; ++j) {
            _v3PlaneNormals[j] = (_v3PlaneNormals[j] + _RaycastHit.normal) * 0.5f;
          }

          // The highest position drops to the hit height only when the centre hit is farther than
          // the radius-plus-range distance; otherwise it stays at the transform's position.
          if(_RaycastHit.distance > _fDistance) {
            _v3HighestPos = new Vector3(i_Transform.position.x, _RaycastHit.point.y, i_Transform.position.z);
          }
          break;
        }
      }
    }


    for(int i = 0; i < _v3PlaneNormals.Length; ++i) {
      // Rejects normals tilted past the plane angle limit; a slot left zero by missed casts gives
      // a dot of 0, below cos(89.5°) ≈ 0.0087, so it is skipped.
      if(Vector3.Dot(Vector3.up, _v3PlaneNormals[i]) < Mathf.Cos(m_PlaneAngleLimit * Mathf.Deg2Rad)) continue;


      string _sColliderName = "Collider_" + i;
      foreach(PlaneNormalTraceInfo _PlaneNormalInfo in _listPlaneNormalTraceInfo) {
        // Slot i updates only the entry whose collider is named Collider_i; other entries keep
        // their last normal and relax toward up.
        if(_sColliderName.CompareTo(_PlaneNormalInfo.collider.name) != 0) continue;

        _PlaneNormalInfo.cur_plane_normal = _v3PlaneNormals[i];
        break;
      }
    }
  }

  public void AddTraceCollider(Collider i_Collider) {
    if(null == _listPlaneNormalTraceInfo) return;

    bool _bContinue = false;
    foreach(PlaneNormalTraceInfo _PlaneNormalInfo in _listPlaneNormalTraceInfo) {
      if(_PlaneNormalInfo.collider == i_Collider) {
        _bContinue = true;
        break;
      }
    }
    if(_bContinue) return;


    PlaneNormalTraceInfo _PlaneNormalInfo2 = new PlaneNormalTraceInfo();
    _PlaneNormalInfo2.collider = i_Collider;
    _PlaneNormalInfo2.cur_plane_normal = Vector3.up;
    _PlaneNormalInfo2.plane_normal_list = new List<Vector3>();
    _PlaneNormalInfo2.plane_normal_sum = Vector3.zero;

    _listPlaneNormalTraceInfo.Add(_PlaneNormalInfo2);
  }

  public void RemoveTraceCollider(Collider i_Collider) {
    if(null == _listPlaneNormalTraceInfo) return;


    foreach(PlaneNormalTraceInfo _PlaneNormalInfo in _listPlaneNormalTraceInfo) {
      if(_PlaneNormalInfo.collider == i_Collider) {
        _listPlaneNormalTraceInfo.Remove(_PlaneNormalInfo);
        break;
      }
    }
  }

  public void ClearTraceInfo() {
    if(null != _listPlaneNormalTraceInfo) {
      foreach(PlaneNormalTraceInfo _PlaneNormalInfo in _listPlaneNormalTraceInfo) {
        _PlaneNormalInfo.plane_normal_list.Clear();
        _PlaneNormalInfo.plane_normal_sum = Vector3.zero;
      }
    }

    _quaTraceLocalRotation = transform.localRotation;
    _v3TraceLocalForward = transform.forward;
  }
  #endregion
}
