/// <summary>
/// Holds an int twice, once plain and once bitwise-complemented, and checks them against each other
/// on every read. If they disagree, the read returns 0 and calls the registered callback. A new
/// instance reads as 0 with no callback, because ~(~0) equals the default 0.
/// </summary>
public class SecureInt
{
    public delegate void CallbackGotCheat();
    private CallbackGotCheat _callback;

    private int _iValue;
    private int _iSetValue;
    private int _iGetValue;
    private bool _bRefresh;

    public SecureInt()
    {
        _iValue = ~0;
    }
    public void SetCallback(CallbackGotCheat callback)
    {
        _callback = callback;
    }
    public int value
    {
        get
        {
            // Setting 5 stores ~5, which is -6, and reading gives ~(-6), which is 5 again and
            // matches the plain copy; a change to either field alone breaks that match.
            int iVal = ~_iValue;
            if (_iSetValue != iVal)
            {
                if (null != _callback)
                    _callback();
                return 0;
            }
            return iVal;
        }
        set
        { 
            _iSetValue = value;
            _iValue = (~value);
        }
    }
}
