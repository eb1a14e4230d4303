/*
 * Integer codes for environment objects, grouped by hundreds: trees 1xx, bush 2xx, grass 3xx,
 * stains 4xx, rocks 5xx. The last digits pick a variant, and NONE is zero.
 */
using UnityEngine;

public class EnvType
{
    public static int NONE = 0;
    public static int TREE_1a = 101;
    public static int TREE_1b = 102;
    public static int BUSH_1a = 201;
    public static int GRASS_1a = 301;
    public static int GRASS_1b = 302;
    public static int GRASS_1c = 303;
    public static int GRASS_1d = 304;
    public static int STAIN_1a = 401;
    public static int STAIN_1b = 402;
    public static int STAIN_1c = 403;
    public static int ROCK_1a = 501;
    public static int ROCK_1b = 502;
}
