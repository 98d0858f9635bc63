/*
 * Lists coercion targets: None is zero, then each type takes an odd value and its Is-prefixed
 * partner the next even one, for example Int 13 and IsInt 14.
 */
using System;

namespace App.Support
{
    internal enum CoercionTarget
    {
        None = 0,
        Bool = 1,
        IsBool = 2,
        Byte = 3,
        IsByte = 4,
        Char = 5,
        IsChar = 6,
        Date = 7,
        IsDate = 8,
        Double = 9,
        IsDouble = 10,
        Decimal = 11,
        IsDecimal = 12,
        Int = 13,
        IsInt = 14,
        Long = 15,
        IsLong = 16,
        Short = 17,
        IsShort = 18,
        Single = 19,
        IsSingle = 20,
        String = 21,
        IsString = 22
    }
}
