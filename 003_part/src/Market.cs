/*
 * Names store numbers; the last two share 31, so 31 can't tell them apart.
 */
using System.Collections.Generic;using System;

[Flags]
public enum Market : int
{
    None = 0,
    Google = 29,
    Apple = 30,
    Naver = 31,
    Tencent = 31,
}
