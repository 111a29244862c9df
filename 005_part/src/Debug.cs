/*
 * Wraps UnityEngine.Debug so that logging, editor pauses and debug lines all pass through one
 * on/off check, isEnable. Logging calls also remember the last message sent in the shared
 * _objLastLog field, which GetLastLog reads back. The colour variants wrap the message in
 * rich-text colour tags only when running in the editor, and pass it through unchanged in players.
 * Because this class sits in the global namespace, code there that writes Debug gets this class
 * rather than UnityEngine.Debug, which is why the class itself uses the fully qualified name when
 * forwarding.
 */
using UnityEngine;

//log重写
public static class Debug
{
    //保存用于分析日志使用的数据
    static object _objLastLog;
    //暂停编辑器
    public static void Break()
    {
        // Pausing is gated by the same switch as logging, but it leaves _objLastLog untouched.
        if (isEnable())
        {
            UnityEngine.Debug.Break();
        }
    }
    //输出日志
    public static void Log(object message)
    {
        if (isEnable())
        {
            // The message is stored before forwarding, so GetLastLog returns exactly what was
            // passed here, with no markup added.
            _objLastLog = message;
            UnityEngine.Debug.Log(message);
        }
    }
    //输出带颜色的log
    public static void LogRed(object message)
    {
        if (isEnable())
        {
            // Colour tags are added only when Application.isEditor is true; outside the editor the
            // raw message is stored and logged instead.
            if (Application.isEditor)
            {
                // For example, LogRed("hp") in the editor stores and logs
                // "<color=#ff0000>hp</color> ", including the trailing space, and that tagged
                // string is what GetLastLog returns afterwards.
                _objLastLog = string.Format("<color=#ff0000>{0}</color> ", message);
            }
            else
            {
                _objLastLog = message;
            }
            UnityEngine.Debug.Log(_objLastLog);
        }
    }
    /// <summary>
    /// Same steps as LogRed, with only the hex colour in the tag changed; each of the colour
    /// methods below follows this pattern.
    /// </summary>
    public static void LogBlue(object message)
    {
        if (isEnable())
        {
            if (Application.isEditor)
            {
                _objLastLog = string.Format("<color=#0000ff>{0}</color> ", message);
            }
            else
            {
                _objLastLog = message;
            }
            UnityEngine.Debug.Log(_objLastLog);
        }
    }
    public static void LogGreen(object message)
    {
        if (isEnable())
        {
            if (Application.isEditor)
            {
                _objLastLog = string.Format("<color=#228B22>{0}</color> ", message);
            }
            else
            {
                _objLastLog = message;
            }
            UnityEngine.Debug.Log(_objLastLog);
        }
    }
    public static void LogCyan(object message)
    {
        if (isEnable())
        {
            if (Application.isEditor)
            {
                _objLastLog = string.Format("<color=#00ffff>{0}</color> ", message);
            }
            else
            {
                _objLastLog = message;
            }
            UnityEngine.Debug.Log(_objLastLog);
        }
    }
    public static void LogYellow(object message)
    {
        if (isEnable())
        {
            if (Application.isEditor)
            {
                _objLastLog = string.Format("<color=#FFD700>{0}</color> ", message);
            }
            else
            {
                _objLastLog = message;
            }
            UnityEngine.Debug.Log(_objLastLog);
        }
    }
    public static void LogMagenta(object message)
    {
        if (isEnable())
        {
            if (Application.isEditor)
            {
                _objLastLog = string.Format("<color=#ff00ff>{0}</color> ", message);
            }
            else
            {
                _objLastLog = message;
            }
            UnityEngine.Debug.Log(_objLastLog);
        }
    }
    public static void LogAzure(object message)
    {
        if (isEnable())
        {
            if (Application.isEditor)
            {
                // The stored value is the formatted string rather than the original object, so
                // callers reading GetLastLog after a colour call get a string even if they logged
                // some other type.
                _objLastLog = string.Format("<color=#f0ffff>{0}</color> ", message);
            }
            else
            {
                _objLastLog = message;
            }
            UnityEngine.Debug.Log(_objLastLog);
        }
    }
    public static void LogBrown(object message)
    {
        if (isEnable())
        {
            if (Application.isEditor)
            {
                _objLastLog = string.Format("<color=#a52a2a>{0}</color> ", message);
            }
            else
            {
                _objLastLog = message;
            }
            UnityEngine.Debug.Log(_objLastLog);
        }
    }
    public static void LogOrange(object message)
    {
        if (isEnable())
        {
            if (Application.isEditor)
            {
                _objLastLog = string.Format("<color=#ff8c00>{0}</color> ", message);
            }
            else
            {
                _objLastLog = message;
            }
            UnityEngine.Debug.Log(_objLastLog);
        }
    }
    public static void LogIndigo(object message)
    {
        if (isEnable())
        {
            if (Application.isEditor)
            {
                _objLastLog = string.Format("<color=#4B0082>{0}</color> ", message);
            }
            else
            {
                _objLastLog = message;
            }
            UnityEngine.Debug.Log(_objLastLog);
        }
    }
    public static void LogNavy(object message)
    {
        if (isEnable())
        {
            if (Application.isEditor)
            {
                _objLastLog = string.Format("<color=#000080>{0}</color> ", message);
            }
            else
            {
                _objLastLog = message;
            }
            UnityEngine.Debug.Log(_objLastLog);
        }
    }
    //输出log
    public static void Log(object message, UnityEngine.Object context)
    {
        // The context object is handed on to Unity together with the message; only the message is
        // kept in _objLastLog.
        if (isEnable())
        {
            _objLastLog = message;
            UnityEngine.Debug.Log(message, context);
        }
    }
    //输出警告日志
    public static void LogWarning(object message)
    {
        // Warnings update _objLastLog just as plain logs do, so GetLastLog cannot tell which
        // severity the last message had.
        if (isEnable())
        {
            _objLastLog = message;
            UnityEngine.Debug.LogWarning(message);
        }
    }
    //输出警告日志
    public static void LogWarning(object message, UnityEngine.Object context)
    {
        if (isEnable())
        {
            _objLastLog = message;
            UnityEngine.Debug.LogWarning(message, context);
        }
    }
    //输出异常日志
    public static void LogError(object message)
    {
        if (isEnable())
        {
            // Error messages are suppressed by the same switch as ordinary logs when isEnable
            // returns false.
            _objLastLog = message;
            UnityEngine.Debug.LogError(message);
        }
    }
    //输出异常日志
    public static void LogError(object message, UnityEngine.Object context)
    {
        if (isEnable())
        {
            _objLastLog = message;
            UnityEngine.Debug.LogError(message, context);
        }
    }
    //取得最后日志
    public static object GetLastLog()
    {
        // Returns null if nothing has been logged yet, or if every log call so far ran while
        // logging was disabled.
        return _objLastLog;
    }
    //打印线
    public static void DrawLine(Vector3 start, Vector3 end)
    {
        // Debug lines are gated by the same switch but never touch _objLastLog.
        if (isEnable())
        {
            UnityEngine.Debug.DrawLine(start, end);
        }
    }
    //打印线
    public static void DrawLine(Vector3 start, Vector3 end, Color color)
    {
        if (isEnable())
        {
            UnityEngine.Debug.DrawLine(start, end, color);
        }
    }
    //打印线
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
    {
        if (isEnable())
        {
            UnityEngine.Debug.DrawLine(start, end, color, duration);
        }
    }
    //打印线
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
    {
        if (isEnable())
        {
            UnityEngine.Debug.DrawLine(start, end, color, duration, depthTest);
        }
    }
    #region 开启自定义log显示开关

    /// <summary>
    /// Starts as true, so release builds log until SetEnable(false) is called.
    /// </summary>
    static bool _bEnable = true;   //强行开启自定义log显示

    //外部调用接口，将自定义log设为可用或不可用
    public static void SetEnable(bool bEnable)
    {
        // This only takes effect in non-development builds; in the editor and in development
        // builds isEnable ignores this flag.
        _bEnable = bEnable;
    }

    //判断是否可用自定义log系统
    static bool isEnable()
    {
        //UnityEngine.Debug不同包获取情况
        if (UnityEngine.Debug.isDebugBuild)
        {
            // Returning true here means editor and development builds always log, whatever
            // SetEnable was given.
            return true;    //编辑器和开发包都可用自定义log系统
        }
        else
            return _bEnable;  //正式包可通过该开关控制是否开启自定义log
    }

    #endregion//end 开启自定义log显示函数
}
