/*
 * Grades an outcome from 0 for none, through fail and success, to 3.
 */
using System;

[Flags]
public enum SuccessType : sbyte
{
    None = 0,
    Fail = 1,
    Success = 2,
    GreatSuccess = 3,
}
