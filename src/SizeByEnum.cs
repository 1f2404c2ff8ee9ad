/*
 * Declares an int-backed enum with two values, Width (0) and Height (1).
 */
using UnityEngine;

public enum SizeByEnum : int
{
    Width,
    Height
}
