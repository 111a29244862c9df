/*
 * Wraps one on-screen TouchScreenKeyboard session at a time. Callers set InputType, MultiLine and
 * Password, open the keyboard with InputString, optionally trim text with SubString, and collect
 * the text with OutputString once it is done. OutputString also closes out the session and resets
 * every setting to its default.
 */
using UnityEngine;

public class KeyboardManager : ga.util.SingletonMono<KeyboardManager>
{
    public enum     eInputType
    {
        DEFAULT,    //全部入力可能
        ONLY_NUMBER_SIGN, //数値と記号のみ入力可能。
        TEN_KEY, //数値入力以外不可能。
    }

    /// <summary>
    /// Non-null from InputString until OutputString reads a finished, uncanceled result.
    /// </summary>
    private TouchScreenKeyboard     m_Input;
    private TouchScreenKeyboardType m_InputType     =   TouchScreenKeyboardType.ASCIICapable;
    private bool					m_MultiLine		=	false;
    private bool					m_Password		=	false;
    public eInputType InputType
    {
        get
        {
            // Any keyboard type other than the two mapped ones reads as DEFAULT.
            switch(m_InputType)
            {
            case TouchScreenKeyboardType.NumbersAndPunctuation:
                return eInputType.ONLY_NUMBER_SIGN;
            case TouchScreenKeyboardType.NumberPad:
                return eInputType.TEN_KEY;
            default:
                return eInputType.DEFAULT;
            }
        }
        set
        {
            switch(value)
            {
            case eInputType.ONLY_NUMBER_SIGN:
                m_InputType     =   TouchScreenKeyboardType.NumbersAndPunctuation;
                break;
            case eInputType.TEN_KEY:
                m_InputType     =   TouchScreenKeyboardType.NumberPad;
                break;
            default:
                m_InputType     =   TouchScreenKeyboardType.ASCIICapable;
                break;
            }
        }
    }
    public bool MultiLine
    {
        get
        {
            return m_MultiLine;
        }
        set
        {
            m_MultiLine	=	value;
        }
    }
    public bool Password
    {
        get
        {
            return m_Password;
        }
        set
        {
            m_Password = value;
        }
    }
    public bool IsInput
    {
        get
        {
            // A canceled session is not cleared, so this stays true after a cancel.
            return ( m_Input != null );
        }
    }
    public bool IsDoneInput
    {
        get
        {
            // False while typing and after a cancel, so OutputString returns nothing for either.
            return ( m_Input != null && m_Input.done && ! m_Input.wasCanceled );
        }
    }

    // Use this for initialization
    void Start ()
    {

    }

    /// <summary>
    /// 何か文字を入力
    /// </summary>
    /// <param name="i_DefaultText"></param>
    public void InputString( string i_DefaultText = "" )
    {
        // The current settings are read only when the keyboard opens, so they must be set before
        // this call. Autocorrection is always off.
        m_Input     = TouchScreenKeyboard.Open( i_DefaultText, m_InputType, false, m_MultiLine, m_Password );
    }
    /// <summary>
    /// 入力された文字列を取得
    /// </summary>
    /// <returns></returns>
    public string OutputString()
    {
        // Returns null and keeps the session while it is not done or was canceled.
        if( ! IsDoneInput )
        {
            return null;
        }

        string  pStr    =   m_Input.text;
        if( m_InputType == TouchScreenKeyboardType.NumberPad )
        {
            // Number-pad text is stripped to digits only. For example, "12-3" becomes "123".
            System.Text.RegularExpressions.Regex ren= new System.Text.RegularExpressions.Regex("[^0-9]");
            pStr    =   ren.Replace(pStr,string.Empty);
        }

        // Resets every setting, so each new InputString call must set the type, multiline and
        // password again.
        m_Input         =   null;
        m_InputType     =   TouchScreenKeyboardType.ASCIICapable;
        m_MultiLine		=	false;
        m_Password		=	false;

        return  pStr;
    }
    /// <summary>
    /// 文字数制限
    /// </summary>
    /// <param name="i_LimitStr"></param>
    public void SubString( int i_LimitStr = 0 )
    {
        if( m_Input == null )
        {
            return;
        }
        // A limit of zero or less means no trimming. Text already within the limit is left
        // untouched.
        if( i_LimitStr <= 0 )
        {
            return;
        }
        if( m_Input.text.Length > i_LimitStr  )
        {
            m_Input.text = m_Input.text.Substring( 0 , i_LimitStr );
        }
    }
}
