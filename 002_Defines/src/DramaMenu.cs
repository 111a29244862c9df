/*
 * A drama menu scene that lists chapters to jump to, lets the player switch playback speed, and
 * offers a digest. PreStart borrows the scene's existing "btnSlate" and "btnSkip" objects by
 * reparenting them under this menu. It then waits in a coroutine for the patch manager before
 * reading its parameters, filling the labels and building the chapter list. Cell clicks, speed
 * toggles and the digest button act on the running SDrama (speed also on SPersonality).
 * OnPreDestroy hands the borrowed buttons back and resumes SDrama. Leaving with the back button
 * returns the chosen speed to the previous scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using ga.util;
using System;

public class DramaMenu : NUIBaseScene
{
    /// <summary>
    /// Feeds the list view a fixed pool of 6 reusable cell views, each 78 wide. Each view is a copy
    /// of one prototype prefab, and EnterShuttle refills it with the chapter number at the
    /// requested data position.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        //Variable -------------------
        List<int> _listData;
        //----------------------------

        //-- Custom
        public EfficientAdapter() { }

        /// <summary>
        /// getCount reads _listData.Count, so this has to run before the list asks for its count.
        /// CoPreStart2 calls it before notifyDataSetChanged.
        /// </summary>
        public void SetData( List<int> listData )
        {
            _listData = listData;
        }

        //-- override
        public override int getCount()
        {
            return _listData.Count;
        }

        public override int getShuttleCount()
        {
            return 6;
        }

        public override float getShuttleWidth()
        {
            return 78;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            // The prefab is loaded only on the first call. Later calls reuse the prototype stored
            // back through the ref argument.
            if (null == rtProto)
            {
                rtProto = ( (GameObject)Resources.Load( "Prefab/Scene/SDrama/CellDrama" ) ).GetComponent<RectTransform>();
            }

            return rtProto;
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx )
        {
            // Each pooled view is named "c" plus its shuttle index, for example "c3". Its click
            // goes to DramaMenu._this.OnClickCell, so _this must already be set, which PreStart
            // does first.
            RectTransform rtCell = ( RectTransform ) Instantiate( rtProto );
            rtCell.name = "c" + iShuttleIdx;
            CellDrama cell = rtCell.GetComponent<CellDrama>();

            cell.AddListener( DramaMenu._this.OnClickCell );

            return rtCell;
        }

        public override IEnumerator EnterShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
        {
            CellDrama cell = rtCell.GetComponent<CellDrama>();

            // iPosition indexes the data list, so position 0 shows chapter 1.
            cell.Enter( _listData[iPosition] );

            yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {

        }
    }

    //Variable -------------------
    public NUIListViewVertical _listView;
    EfficientAdapter _adapter;
    public Text _textEmpty;
    public Text _textDigest;
    public Button _btnDigest;
    public GameObject _goScrollbar;

    public static DramaMenu _this { get; private set; }

    /// <summary>
    /// The current speed choice: false is normal and true is fast. It starts from aoParam[1],
    /// OnToggle changes it, and OnClickBack hands it back.
    /// </summary>
    bool _bFast;


    /// <summary>
    /// Scene buttons borrowed while the menu is open. _trSlateParent is btnSlate's original parent,
    /// and both buttons are returned to it.
    /// </summary>
    Transform _trSlateMenu;
    Transform _trSlateSkip;
    Transform _trSlateParent;
    //----------------------------

    //-- Base 
    public override bool OnPreDestroy()
    {
        // The borrowed buttons must be moved out first. DestroyImmediate below also destroys every
        // child, and they would go with it.
        _trSlateMenu.SetParent( _trSlateParent );
        _trSlateSkip.SetParent(  _trSlateParent );

        // Closing the menu resumes drama playback when a drama scene exists.
        if( null != SDrama._this )
        {
            SDrama._this.Play();
        }

        DestroyImmediate(base.gameObject);
        return true;
    }

    public override void PreStart( object[] aoParam)
    {
        // Set before any cell is created, because every cell's click handler goes through _this.
        _this = this;
        _trSlateMenu = GameObject.Find("btnSlate").transform;
        _trSlateParent = _trSlateMenu.transform.parent;
        _trSlateMenu.SetParent( transform );
        _trSlateSkip = GameObject.Find("btnSkip").transform;
        _trSlateSkip.SetParent( transform );

        // The remaining setup waits in a coroutine until patching completes.
        StartCoroutine(CoPreStart2(aoParam));
    }

    System.Collections.IEnumerator CoPreStart2(object[] aoParam)
    {
        // Polls every 0.01 s. No labels or list exist until GamePatchManager._bComplete becomes
        // true.
        while (false == GamePatchManager._bComplete)
            yield return new WaitForSeconds(0.01f);

        // Expected parameters: [0] is the chapter count as an int, [1] is the fast flag as a bool,
        // and an optional [2] is the digest count. With only two entries, the digest count stays
        // 0.
        int iChapterCnt = (int)aoParam[0];
        _bFast = (bool)aoParam[1];
        int iDigestCnt = 0;
        if( 3 <= aoParam.Length )
        {
            iDigestCnt = (int)aoParam[2];
        }

        AppUI.SetText( _textDigest, TextManager.Get(9101, TextManager.E_TYPE.TEXT).strText, -1 );
        AppUI.SetText( transform.FindChild("TextSpeed").GetComponent<Text>(), TextManager.Get(9102, TextManager.E_TYPE.TEXT).strText, -1 );
        AppUI.SetText( transform.FindChild("TG/T1/Text").GetComponent<Text>(), TextManager.Get(9103, TextManager.E_TYPE.TEXT).strText, -1 );
        AppUI.SetText( transform.FindChild("TG/T2/Text").GetComponent<Text>(), TextManager.Get(9104, TextManager.E_TYPE.TEXT).strText, -1 );
        AppUI.SetText( transform.FindChild("TextList").GetComponent<Text>(), TextManager.Get(9105, TextManager.E_TYPE.TEXT).strText, -1 );
        




        // Chapter numbers are 1-based, so a count of 3 gives [1, 2, 3]. A count of 0 or less gives
        // an empty list.
        List<int> listVal = new List<int>();
        for( int i = 0; i < iChapterCnt; i++ )
        {
            listVal.Add( i + 1 );
        }

        // With no digests, the digest label is recoloured, its button is disabled and the
        // empty-state text is shown.
        if( iDigestCnt == 0 )
        {
            AppUI.SetColor( _textDigest, float.NaN, float.NaN, float.NaN, TWEEN_TIME );
            _btnDigest.interactable = false;

            AppUI.SetText( _textEmpty, TextManager.Get(9109, TextManager.E_TYPE.TEXT) );
        }

        if( false == _bFast )
        {
            // The toggle's first persistent listener is switched off while isOn is set, so showing
            // the initial speed does not run that handler. It is then restored to RuntimeOnly.
            Toggle toggle = transform.FindChild( "TG/T1" ).GetComponent<Toggle>( );
            toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.Off );
            toggle.isOn = true;
            toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.RuntimeOnly );
        }
        else
        {
            Toggle toggle = transform.FindChild( "TG/T2" ).GetComponent<Toggle>( );
            toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.Off );
            toggle.isOn = true;
            toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.RuntimeOnly );

        }

        // An empty chapter list has nothing to scroll, so the scrollbar is hidden.
        if( 0 == listVal.Count )
        {
            _goScrollbar.SetActive( false );
        }

        // The adapter is built only after the data is ready. notifyDataSetChanged(true) then fills
        // the list view.
        _adapter = new EfficientAdapter();
        _adapter.SetScrollView(_listView);
        _adapter.SetData( listVal );
        _adapter.notifyDataSetChanged( true);
    }

    /// <summary>
    /// Only the toggle being switched on is acted upon. A toggle named "T2" means fast and any
    /// other name means normal. The speed is pushed to SDrama if it exists, otherwise to
    /// SPersonality, and only when it actually changed.
    /// </summary>
    public void OnToggle( Toggle toggle )
    {
        if( true == toggle.isOn )
        {
            bool bVal = false;
            if( toggle.name.CompareTo( "T2" ) == 0 )
            {
                bVal = true;
            }

            if( _bFast != bVal )
            {
                _bFast = bVal;

                if( null != SDrama._this )
                {
                    SDrama._this.SetSpeed( _bFast );
                }
                else if( null != SPersonality._this )
                {
                    SPersonality._this.SetSpeed( _bFast );
                }
            }
        }
    }

    /// <summary>
    /// Jumps to the cell's stored chapter number only when a drama scene exists. The false return
    /// is discarded by the cell's click listener.
    /// </summary>
    public bool OnClickCell( RectTransform rt )
    {
        CellDrama cell = rt.GetComponent<CellDrama>();
        Debug.Log( "OnClickCell  " + cell._iIdx );


        if( null != SDrama._this )
        {
            SDrama._this.GotoChapter( cell._iIdx );
        }
       
        return false;
    }

    public void OnClickDigest()
    {
        // Goes straight to the digest without a confirmation step.
        OnClickDigestYes();
    }

    public void OnClickDigestYes()
    {
        // Unlike the other handlers, this one uses SDrama._this with no null check, so a drama
        // scene is expected to exist.
        SDrama._this.GotoDigest();

        App.sceneManager.BackScene(new object[]{ "dramamenu_digest" });	
    }

    public void OnClickMenuBack()
    {
        SoundManager.instance.ResumeAll();
    }

    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        Debug.Log("OnBackButton");

        SoundManager.instance.ResumeAll();

        // The "dramamenu" tag and the current speed flag are passed to the scene being returned
        // to.
        App.sceneManager.BackScene(new object[]{"dramamenu", _bFast});
    }

}
