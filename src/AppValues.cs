/*
 * Holds player progress in static fields shared across the game, each with a default, and moves
 * six of them to and from PlayerPrefs. loadPlayerPrefs reads money, experience, level and three
 * missile counts, using the def values when a key is missing and raising money and missiles to
 * those defaults. savePlayerPrefs writes the same keys and flushes them. resetPlayerPrefs restores
 * the defaults and saves.
 */
using UnityEngine;

public class AppValues
{
    public static int appMoney1 = 0;
    public static int appMoney2 = 0;
    // Game Money
    public static int appMoney1_Game = 0;
    public static int appExp = 0;
    public static int appExp_Game = 0;
    public static int defExp = 0;
    public static int appLevel = 1;
    public static int appMis1 = 0;
    public static int appMis2 = 0;
    public static int appMis3 = 0;
    public static int appBuyin = 0;
    public static int defMoney1 = 100;
    public static int defLevel = 1;
    public static int defMis1 = 400;
    public static int defMis2 = 20;
    public static int defMis3 = 4;
    public static bool appIsLobbyLoaded = false;
    



    public static void loadPlayerPrefs()
    {
        appMoney1 = PlayerPrefs.GetInt("Money1", defMoney1);
        appExp = PlayerPrefs.GetInt("Exp", defExp);
        appLevel = PlayerPrefs.GetInt("Level", defLevel);
        appMis1 = PlayerPrefs.GetInt("Mis1", defMis1);
        appMis2 = PlayerPrefs.GetInt("Mis2", defMis2);
        appMis3 = PlayerPrefs.GetInt("Mis3", defMis3);

        //MIN
        if (appMoney1 < defMoney1)
        {
            // A stored Money1 of 40 loads as 100. The missile counts below get the same floor,
            // while Exp and Level are taken as stored.
            appMoney1 = defMoney1;
        }

        if (appMis1 < defMis1)
        {
            appMis1 = defMis1;
        }

        if (appMis2 < defMis2)
        {
            appMis2 = defMis2;
        }
        if (appMis3 < defMis3)
        {
            appMis3 = defMis3;
        }
    }

    public static void savePlayerPrefs ()
    {
        PlayerPrefs.SetInt("Money1", appMoney1);
        PlayerPrefs.SetInt("Mis1", appMis1);
        PlayerPrefs.SetInt("Mis2", appMis2);
        PlayerPrefs.SetInt("Mis3", appMis3);
        PlayerPrefs.SetInt("Exp", appExp);
        PlayerPrefs.SetInt("Level", appLevel);
        Debug.Log("Saved Mis3: " + appMis3);

        // Flushes the written keys to storage right away.
        PlayerPrefs.Save();
    }

    public static void resetPlayerPrefs()
    {
        appMoney1 = AppValues.defMoney1;
        appExp = AppValues.defExp;
        appLevel = AppValues.defLevel;

        appMis1 = AppValues.defMis1;
        appMis2 = AppValues.defMis2;
        appMis3 = AppValues.defMis3;
        // Saves immediately, so stored progress is replaced by the defaults.
        AppValues.savePlayerPrefs();
    }
 
}
