/*
 * Shows a map image as an animated sheet of cells and closes on confirm. Start sets the confirm
 * label. If SSortie._this exists, it turns the current mission's episode into a map id and builds
 * an image name from it, then starts a coroutine. That coroutine loads the JPEG from the
 * persistent data folder, hides the loading spinner and then steps the RawImage's uvRect through
 * an 8 by 8 grid of cells forever, every 0.1 seconds. OnClickConfirm hides SSortie's map lock
 * image and destroys this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Defines;

public class MapView : MonoBehaviour
{
	public RawImage _rImg;
	public Text _txtConfirm;

	protected GameObject _goMap;
	private string _strMapName;


	public static void InstantiatePrefab(GameObject goPrefab, GameObject goParent)
	{
		var goInstance = Instantiate(goPrefab);
		goInstance.transform.SetParent(goParent.transform);
		goInstance.name = "MapView";
	}

	void Start()
	{
		AppUI.SetText(_txtConfirm, TextManager.Get(4));

		if (null != SSortie._this)
		{
			var EpisodeData = EpisodeManager.instance.GetEpisodeData(SSortie._this._stBaseMission.iEpisodeId);
			_strMapName = string.Format("s_map{0:D}", EpisodeData.iMapId);

			Debug.LogYellow(_strMapName);
			StartCoroutine(coWaitToLoadEffect(_strMapName));
		}
		else
		{
			Debug.LogError("Map이 없습니다");
			Loading.HideSpin();
		}
	}

	IEnumerator coWaitToLoadEffect(string strMapName)
	{
		string strPath = string.Format("file:///{0}/img/{1}.jpg", Application.persistentDataPath, strMapName);

		var www = new WWW(strPath);

		while (www.isDone != true) yield return null;

		Loading.HideSpin();

		Texture2D tex = www.texture;

		int iWidht = 1536;
		int iHeight = tex.height;

		int iCellCntX = 8;
		int iCellCntY = 8;

		// Example: 1536 / 8 gives 192 for the width, and the height is the texture height divided
		// by 8.
		int iCellWidth = iWidht / iCellCntX;
		int iCellHeight = iHeight / iCellCntY;

		int iPos = 0;

		while (true)
		{
			DrawMap(tex, iCellWidth, iCellHeight, iCellCntX, iCellCntY, iPos);

			yield return new WaitForSeconds(0.1f);

			iPos++;

			// Wraps after all 64 cells, so the animation loops back to the first cell.
			if (iPos >= iCellCntX * iCellCntY)
			{
				iPos = 0;
			}
		}
	}

	private void DrawMap(Texture2D tex, int iCellWidth, int iCellHeight, int iCellCntX, int iCellCntY, int iPos)
	{
		_rImg.texture = tex;

		// Example with iPos 10: the column is 10 % 8 = 2 and the row is 10 / 8 = 1. So x = 2 *
		// 0.09375 = 0.1875 and y = -(0.125 + 0.125) = -0.25, with a cell size of 0.09375 by 0.125.
		float fCellU = 0.75f / (float)iCellCntX;
		float fCellV = 1.0f / (float)iCellCntY;

		Rect rt = _rImg.uvRect;

		rt.x = fCellU * (iPos % iCellCntX);
		rt.y = -(fCellV + (fCellV * (iPos / iCellCntX)));
		rt.width = fCellU;
		rt.height = fCellV;

		_rImg.uvRect = rt;
	}

	public void OnClickConfirm()
	{
		SSortie._this._imgMapviewLock.gameObject.SetActive(false);
		GameObject.Destroy(gameObject);
	}
}
