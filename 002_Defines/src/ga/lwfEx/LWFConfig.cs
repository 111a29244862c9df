/*
 * Singleton component holding screen-fit values for LWF text rendering. initializeSingleton
 * registers constructSystemFontRenderer with ISystemFontRenderer, and Start derives the fit sizes,
 * the ratios from the base size to 16x10, and the keep-aspect scales from Define's base screen
 * size and aspects. Until Start runs, the int and ratio fields read 0 and both keep-aspect scales
 * read 1. TextRendererEx reads textObjectPath and KeepAspectScaleH.
 */
namespace ga.lwfEx
{
	using UnityEngine;
	using Defines;
	using LWF.UnityRenderer;

	public class LWFConfig : ga.util.SingletonMono<LWFConfig>
	{
		public string m_TextObjectPath;

		private int m_FitForX;
		private int m_FitForY;
		private float m_RatioW;
		private float m_RatioH;
		private float m_KeepAspectScaleW = 1f;
		private float m_KeepAspectScaleH = 1f;

		protected override void initializeSingleton()
		{
			ISystemFontRenderer.SetConstructor(constructSystemFontRenderer);
		}

		private void Start()
		{
			m_FitForX = (int)(Define.BASE_SCREEN_WIDTH * Define.guiAspect / Define.deviceAspect);
			m_FitForY = (int)Define.BASE_SCREEN_HEIGHT;
			m_RatioW = 16f / Define.BASE_SCREEN_WIDTH;
			m_RatioH = 10f / Define.BASE_SCREEN_HEIGHT;

			// The ratio compares the base size with a 16:10 shape, and the scale becomes its
			// inverse when the ratio is above 1. For a 1136x640 base, keepWRatio is 10240/11360
			// (about 0.90), so the W scale stays 1, while keepHRatio is 11360/10240 (about 1.11),
			// so the H scale becomes about 0.90.
			float keepWRatio = (16f * Define.BASE_SCREEN_HEIGHT) / (10f * Define.BASE_SCREEN_WIDTH);
			if (1f < keepWRatio)
			{
				m_KeepAspectScaleW = Define.BASE_SCREEN_WIDTH / (Define.BASE_SCREEN_WIDTH * keepWRatio);
			}
			else
			{
				m_KeepAspectScaleW = 1f;
			}

			float keepHRatio = (10f * Define.BASE_SCREEN_WIDTH) / (16f * Define.BASE_SCREEN_HEIGHT);
			if (1f < keepHRatio)
			{
				m_KeepAspectScaleH = Define.BASE_SCREEN_HEIGHT / (Define.BASE_SCREEN_HEIGHT * keepHRatio);
			}
			else
			{
				m_KeepAspectScaleH = 1f;
			}
		}

		private ISystemFontRenderer constructSystemFontRenderer()
		{
			return null;
		}

		#region  パラメータ取得
		/// <summary>
		/// テキストのパス
		/// </summary>
		public string textObjectPath
		{
			get
			{
				return m_TextObjectPath;
			}
		}

		/// <summary>
		/// 固定値X
		/// </summary>
		public int fitForX
		{
			get
			{
				return m_FitForX;
			}
		}
		/// <summary>
		/// 固定値Y
		/// </summary>
		public int fitForY
		{
			get
			{
				return m_FitForY;
			}
		}
		/// <summary>
		/// 固定値W
		/// </summary>
		public float ratioW
		{
			get
			{
				return m_RatioW;
			}
		}
		/// <summary>
		/// 固定値H
		/// </summary>
		public float ratioH
		{
			get
			{
				return m_RatioH;
			}
		}
		public float KeepAspectScaleW
		{
			get
			{
				return m_KeepAspectScaleW;
			}
		}
		public float KeepAspectScaleH
		{
			get
			{
				return m_KeepAspectScaleH;
			}
		}
		#endregion // パラメータ取得
	}
}
