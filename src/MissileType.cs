/*
 * Integer codes for missile types, with NONE as zero.
 */
using UnityEngine;

public class MissileType
{
    public static int NONE = 0;
    public static int BOLT_1a = 1;
    public static int BOLT_1b = 2;
    public static int BOLT_1c = 3;
}
