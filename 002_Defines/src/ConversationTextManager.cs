/*
 * Loads the conversation script for the current language and groups its records by sequence string
 * for lookup. Init clears _bComplete and starts CoLoad on SRoot, and callers poll _bComplete
 * before calling GetTextList, as SConversation does. Load parses one binary entry of the
 * decompressed archive into _dicSeq and replaces any earlier table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ConversationTextManager : NUIBaseScene
{
  /// <summary>
  /// Decompressed archive entries keyed by name; Load looks up "c_" followed by the lowercase
  /// language text.
  /// </summary>
  static Dictionary<string, byte[]> _dicData = null;
  /// <summary>
  /// Records grouped by strSeq in file order; each Load rebuilds the whole table.
  /// </summary>
  static Dictionary<string, List<STData>> _dicSeq = null;

  public static bool _bComplete = false;

  public static void Init()
  {
    _bComplete = false;

    SRoot._this.StartCoroutine(CoLoad());
  }

  static IEnumerator CoLoad()
  {
    // Reads conver<lang>.pp from persistent data when the cached dictionary lacks the entry for the
    // language. Otherwise the cached dictionary is reused, and only that entry is parsed again.
    string strLang = App.language.GetLowerText();
    if (null == _dicData || false == _dicData.ContainsKey("c_" + strLang))
    {
      WWW www = new WWW(string.Format("file:///{0}/conver{1}.pp",
        Application.persistentDataPath, strLang));
      while (!www.isDone)
      {
        yield return null;
      }
      Debug.Log("conversation zip bytes  " + www.bytes.Length);
      _dicData = ZipLib.Decompress(www.url, www.bytes);
      www.Dispose();
      www = null;
    }

    Load("c_" + strLang);
    _bComplete = true;
    // Hides the spinner that SConversation.PreStart shows.
    Loading.HideSpin(false);
    yield return null;
  }

  static void Load(string strFN)
  {
    // A missing archive or entry leaves _dicSeq as it was, which may still be null.
    if (_dicData == null)
      return;

    if (false == _dicData.ContainsKey(strFN))
      return;

    byte[] abyte = _dicData[strFN];

    CIn in0 = new CIn(abyte);
    // Header: the record count, then a limit; the 2*iMaxLimit bytes that follow it are skipped
    // unread.
    int iLength = in0.ReadInt();
    int iMaxLimit = in0.ReadInt();
    in0.ReadBytes(2 * iMaxLimit);
    
    _dicSeq = new Dictionary<string, List<ConversationTextManager.STData>>();
    for (int i = 0; i < iLength; i++)
    {
      // Fields are read in this exact order, which must match the file layout byte for byte.
      STData st = new STData();
      st.strSeq = in0.ReadString();
      st.iScene = in0.ReadShort();
      st.bReset = in0.ReadBool();
      st.eSide = (E_SIDE)in0.ReadByte();
      st.iUnitId = in0.ReadShort();
      st.fTextSpeed = in0.ReadFloat();
      st.eEffectIn = (E_EFFECT)in0.ReadByte();
      st.eEffectOut = (E_EFFECT)in0.ReadByte();
      st.iSound = in0.ReadInt();
      st.fShakeTime = in0.ReadFloat();
      st.eBalloon = (E_BALLOON)in0.ReadByte();
      st.strSpeech = in0.ReadString();

      if (_dicSeq.ContainsKey(st.strSeq))
      {
        List<STData> list = _dicSeq[st.strSeq];
        list.Add(st);
      }
      else
      {
        List<STData> list = new List<STData>();
        list.Add(st);
        _dicSeq.Add(st.strSeq, list);
      }
    }
  }

  /// <summary>
  /// Returns the stored list itself, not a copy, so changes made by callers stay in the table;
  /// returns null when nothing is loaded or strSeq is absent.
  /// </summary>
  public static List<STData> GetTextList(string strSeq)
  {
    if (null != _dicSeq && _dicSeq.ContainsKey(strSeq))
    {
      return _dicSeq[strSeq];
    }

    return null;
  }

  public enum E_EFFECT
  {
    NONE = 0,
    LEFT = 1,
    RIGHT = 2,
  }

  /// <summary>
  /// Values 1 to 3 match cell index plus one in SConversation.PreStart.
  /// </summary>
  public enum E_SIDE
  {
    TOP = 1,
    BOTTOM = 2,
    CENTER = 3,
  }

  public enum E_BALLOON
  {
    NORMAL = 1,
    EMPHASIS,
    MONOLOG,
    COMMUNICATION,
  }

  public class STData
  {
    public string strSeq;       //스토리 구분 문자열
    public int iScene;
    public bool bReset;
    public E_SIDE eSide;
    public int iUnitId;         //캐릭터ID
    public float fTextSpeed;    //텍스트 스피드
    public E_EFFECT eEffectIn;
    public E_EFFECT eEffectOut;
    public int iSound;
    public float fShakeTime;
    public E_BALLOON eBalloon;
    public string strSpeech;    //대사
    /// <summary>
    /// These two fields are not read from the file; SConversation fills them in when it builds its
    /// list.
    /// </summary>
    public Defines.E_CONVERSATION_BATTLE eConversationState;
    public float fWaitSec;
  }
}
