/*
 * Numbers account kinds; Mobile and OpenID share 0, and the upper-case names repeat 1 to 3.
 */
using System.Collections.Generic;using System;

[Flags]
public enum UserType : int
{
    Mobile = 0,
    OpenID = 0,
    Guest = 1,
    Google = 2,
    Ios = 3,

    GUEST = Guest,
    GOOGLE = Google,
    IOS = Ios,
    SNS_PLATFORM_GOOGLE = Google,
    SNS_PLATFORM_GAMECENTER = Ios,
}
