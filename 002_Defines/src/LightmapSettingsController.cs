/*
 * Builds Unity's scene lightmap array from the inspector-filled list at start, pairing each
 * entry's far and near textures into one LightmapData at the same index. An empty list installs an
 * empty array instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class LightmapSettingsController : MonoBehaviour {
  [System.Serializable]
  public class LightmapDataInfo {
    public Texture2D lightmap_far;
    public Texture2D lightmap_near;
  }

  [SerializeField]
  public List<LightmapDataInfo> m_Lightmaps = new List<LightmapDataInfo>();

  void Start() {
    SetupLightmap();
  }

  public void SetupLightmap() {
    int cnt = m_Lightmaps.Count;

    if (cnt > 0) {
      //! 라이트를 세팅한다
      LightmapData[] _Lightmaps = new LightmapData[cnt];
      LightmapDataInfo _LightmapInfo = null;
      for (int i = 0; i < cnt; i++) {
        _LightmapInfo = m_Lightmaps[i];
        // A null entry is skipped, which leaves a null slot at that index so later entries keep
        // their positions.
        if (_LightmapInfo == null)
          continue;

        _Lightmaps[i] = new LightmapData();
        _Lightmaps[i].lightmapFar = _LightmapInfo.lightmap_far;
        _Lightmaps[i].lightmapNear = _LightmapInfo.lightmap_near;
      }
      //! 적용한다
      LightmapSettings.lightmaps = _Lightmaps;
    } else {
      //! 적용한다
      LightmapSettings.lightmaps = new LightmapData[0];
    }
  }
}
