/*
 * Integer unit-kind codes; the wheeled unit checks ccvUnitKindId against LAND_MOBILE (1).
 */
using UnityEngine;

public class UnitTypes
{
    public static int NONE = 0;
    public static int LAND_MOBILE = 1;
    public static int AIR = 2;
    public static int LAND_IMMOBILE = 3;
    public static int FLAG = 4;
    public static int ENERGY = 5;
    public static int LOOT = 6;
}
