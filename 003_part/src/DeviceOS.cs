/*
 * Numbers device operating systems: None is 0, the others run 29 to 31.
 */
using System.Collections.Generic;using System;

[Flags]
public enum DeviceOS : int
{
    None = 0,
    Android = 29,
    iOS = 30,
    MS = 31,
}
