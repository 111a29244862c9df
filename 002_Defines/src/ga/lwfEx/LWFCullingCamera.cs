/*
 * Restricts a camera at Start to a rectangle given in base-screen units. It maps the rectangle to
 * device pixels by scaling on one axis and centring the leftover margin on the other. The pixel
 * rectangle becomes a normalized viewport, orthographicSize is set from the culling height, and
 * m_SetPosition then optionally moves the object. Awake takes the camera from the same GameObject
 * when none is assigned.
 */
using UnityEngine;
using Defines;

namespace ga.lwfEx
{
	/// <summary>
	/// カリングカメラ 
	/// LWFObjectEx.csと併用してください
	/// </summary>
	public class LWFCullingCamera : MonoBehaviour
	{
		public Camera	m_Camera = null;		// カメラ
		public Vector2 	m_StartPos;				// 始点座標
		public Vector2 	m_CullingSize;			// カリングサイズ
		public ePosition m_SetPosition = ePosition.CENTER;

		public enum ePosition
		{
			CENTER,		// 中心
			SCREEN,		// 画面表示可能サイズ内に配置
			CULLING,	// カリングサイズ内に配置 
		}

		/// <summary>
		/// コンポーネント初期化
		/// </summary>
		private void Awake()
		{
			if(m_Camera != null)
			{
				return;
			}
			m_Camera = gameObject.GetComponent<Camera>();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void Start()
		{
			Rect rt;
			if(Define.isDeviceScreenWide)
			{
				float scale = Screen.width/Define.BASE_SCREEN_WIDTH;
				float offY = (Screen.height - Define.BASE_SCREEN_HEIGHT * scale) / 2f;
				rt = new Rect(m_StartPos.x*scale, m_StartPos.y*scale + offY, m_CullingSize.x*scale, m_CullingSize.y*scale);
				m_Camera.orthographicSize = m_CullingSize.y * (Define.guiAspect / Define.deviceAspect) / 2f;
			}
			else
			{
				float scale = Screen.height / Define.BASE_SCREEN_HEIGHT;
				float offX = (Screen.width - Define.BASE_SCREEN_WIDTH * scale) / 2f;
				rt = new Rect(m_StartPos.x*scale + offX, m_StartPos.y*scale, m_CullingSize.x*scale, m_CullingSize.y*scale);
				m_Camera.orthographicSize = m_CullingSize.y/2f;
			}

			// Converts a top-left pixel rectangle to Unity's bottom-left normalized viewport: on a
			// 1000-pixel-high screen, rt.y 100 and height 200 give a y of 0.7.
			m_Camera.rect = new Rect(rt.x/Screen.width, (Screen.height - rt.y - rt.height)/Screen.height,
			                     rt.width/Screen.width, rt.height/Screen.height);
			// 位置の設定
			float keepRatio = Define.isDeviceScreenWide ? (Define.guiAspect / Define.deviceAspect) : 1f;
			// CENTER has no case, so the transform keeps its current position.
			switch(m_SetPosition)
			{
			case ePosition.SCREEN:
				gameObject.transform.position = new Vector3(-(Define.BASE_SCREEN_WIDTH - m_CullingSize.x) / 2f, (Define.BASE_SCREEN_HEIGHT - m_CullingSize.y) / 2f, 0f) * keepRatio;
				break;
			case ePosition.CULLING:
				gameObject.transform.position = new Vector3(m_StartPos.x + (m_CullingSize.x - Define.BASE_SCREEN_WIDTH) / 2f, (Define.BASE_SCREEN_HEIGHT - m_CullingSize.y) / 2f - m_StartPos.y, 0f) * keepRatio;
				break;
			}
		}
	}
}
