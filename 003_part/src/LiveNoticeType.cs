/*
 * Numbers live-notice kinds from 91 to 93 in a byte.
 */
using System;

[Flags]
public enum LiveNoticeType : byte
{
    Notice_Normal = 91,
    Notice_Patch = 92,
    Notice_Update = 93,
}
