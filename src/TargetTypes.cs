/*
 * Integer codes for what a unit targets: nothing, a position, an object.
 */
using UnityEngine;

public class TargetTypes
{
    public static int NONE = 0;
    public static int POS = 1;
    public static int OBJ = 2;
}
