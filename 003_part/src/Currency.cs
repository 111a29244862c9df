/*
 * Names currency numbers; the first two names share 0, so 0 can't tell them apart.
 */
using System;

[Flags]
public enum Currency : int
{
    Line = 0,
    Tencent = 0,
    KRW = 1,
    USD = 2,
}
