/*
 * Renders one row of the fame gacha prize list, and iType picks the layout. Type 1 is a rank
 * header with its rate, type 2 a prize with an icon and two text lines, type 3 a separator line
 * with a fixed text, and type 4 a notice line. Enter first works out every string and visibility
 * flag, then applies them together. Any other type leaves all texts blank and both optional parts
 * hidden. Out clears the row so the scrolling adapter can reuse the cell.
 */
using UnityEngine;

public class CellRecruitFameGetList : MonoBehaviour
{
	//0 은 공백 , 1 은 일반형, 2 Unit모양, 3은 빈줄 , 4는 소멸예고 
	public GameObject _goType2;
	public UnityEngine.UI.Image _imgIcon;
	public UnityEngine.UI.Text _text21;
	public UnityEngine.UI.Text _text22;

	public UnityEngine.UI.Text _text1_3_4;

	public GameObject _goLine;

	public void Enter( PopupRecruitFameGetList.STFameGatyaGetList stGetList )
	{
		string imgIcon = string.Empty;
		string row1 = string.Empty;
		string row21 = string.Empty;
		string row22 = string.Empty;
		bool bLineActive = false;
		bool bType2 = false;

		if( stGetList.iType == 1 ) //일반형 등급
		{
			int iValue = 0;
			string strRank = string.Empty;

			TextManager.FameGatyaText stText = TextManager.GetFameGatya( stGetList.stData.iGatyaId ); 

			// A rank outside 1–3 leaves the value 0 and the label empty, producing " : 0.00%".
			switch( stGetList.iRank )
			{
				case 1:
					iValue = stGetList.stData.iRank1;
					strRank = stText.strRank1;
					break;
				
				case 2:
					iValue = stGetList.stData.iRank2;
					strRank = stText.strRank2;
					break;
				
				case 3:
					iValue = stGetList.stData.iRank3;
					strRank = stText.strRank3;
					break;
			}

			row1 = strRank + " : " + (iValue*0.01f).ToString("0.00") + "%";
		}
		else if( stGetList.iType == 2 ) //Unit 형  보상 목록
		{
			bType2 = true;
			// This is set again to the same value further down, after all branches.
			_goType2.SetActive(bType2);

			TextManager.Data txtData = TextManager.Get (stGetList.stObj.iGatyaIndex, TextManager.E_TYPE.FAME_GATYA_OBJECT);

			row21 = txtData.strText;
			row22 = txtData.strText2;
			imgIcon = stGetList.stObj.strIcon;

		}
		else if( stGetList.iType == 3 ) //Line 과 문구 출력
		{
			bLineActive = true; 
			row1 = TextManager.Get( 48003, TextManager.E_TYPE.TEXT ).strText;
		}
		else if( stGetList.iType == 4 ) //소멸 공지 문구
		{
			row1 = stGetList.strNotice;	
		}

		// An icon is loaded only when a type 2 row supplies a name. Other rows keep whatever
		// sprite the recycled cell last had, hidden along with the type 2 group.
		if( string.IsNullOrEmpty(imgIcon) == false )
			AppUI.SetImageByLocal( _imgIcon.gameObject, string.Format("img/{0}", imgIcon) );
		
		_goType2.SetActive(bType2);
		_goLine.SetActive( bLineActive );

		// All three texts are always written, with empty strings for unused ones, so text from a
		// previously shown row never lingers.
		AppUI.SetText( _text1_3_4, row1 );
		AppUI.SetText( _text21, row21 );	
		AppUI.SetText( _text22, row22 ); 
	}
	
	public void Out()
	{
		_goType2.SetActive(false);
		_goLine.SetActive(false);

		AppUI.SetText( _text1_3_4, string.Empty );
		AppUI.SetText( _text21, string.Empty );	
		AppUI.SetText( _text22, string.Empty ); 
	}
}
