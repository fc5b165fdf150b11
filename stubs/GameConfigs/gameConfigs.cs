// Stand-in for the ads, more-games and share service (GameConfigs): it says what it was asked and shows no ad.
using UnityEngine;

public class gameConfigs
{
    public static gameConfigs mee = new gameConfigs();
    public const string MENU_page = "MENU_page";
    public const string INGAME_page = "INGAME_page";
    public const string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";

    // The no-ads purchase sets PlayerPrefs NoAds to "true".
    public void runActions(string page)
    {
        Debug.Log("[ads] " + page + (PlayerPrefs.GetString("NoAds") == "true" ? ": ads are off" : ": no ad shown (stand-in)"));
    }

    public static void moreGames() { Debug.Log("[ads] more games"); }
}

public static class GameConfigs2015
{
    public static void moreGames() { gameConfigs.moreGames(); }
    public static void shareNew() { Debug.Log("[ads] share"); }
}
