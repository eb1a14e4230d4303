/*
 * Builds a lazily filled table of cumulative XP thresholds, indexed by level, and finds the level
 * an XP total reaches. Both public lookups fill the table first.
 */
using UnityEngine;
using System.Collections;

public class Level
{
    static int calculateLevelsMax = 100;
    static ArrayList arrLevels = new ArrayList();

    public static void CalculateLevels()
    {
        if (arrLevels.Count == 0)
        {
            arrLevels.Add(0);
            arrLevels.Add(0);
            int xp = 0;
            // Entries 0 and 1 are 0, and entry i+1 is the running sum of (i+2)*(10+2(i-1)) rounded
            // to tens: 30, then 78 as 80, then 148 as 150, for indices 0 to 100.
            for (int i = 1; i < calculateLevelsMax; i++)
            {
                int x = 10+((i-1)*2);
                xp += (i + 2) * x;
                arrLevels.Add(normalizeInt(xp));
            }
        }


    }

    // Rounds to nearest 10
    public static int normalizeInt(int value)
    {
        // Integer division drops the remainder, e.g. 78 -> 83/10 = 8 -> 80.
        return (value + 5) / 10 * 10;
    }

    public static int GetXPNeededForLevel(int lvl)
    {
        CalculateLevels();
        return (int)arrLevels[lvl];
    }

    public static int GetCurrentLevel(int xp)
    {
        CalculateLevels();
        for (int i = 1; i <= calculateLevelsMax; i++)
        {
            var reqXP = (int)arrLevels[i];
            if (xp < reqXP)
            {
                // Returns one below the first threshold above xp: 0 gives 1, 100 gives 3, and
                // anything at or past the last entry gives 100.
                return i - 1;
            }
        }
        return calculateLevelsMax;
    }
}
