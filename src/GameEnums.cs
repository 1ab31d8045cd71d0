/*
 * Holds static string keys and one integer counter as global values.
 */
using UnityEngine;

public static class GameEnums
{
    public static string NoAdsDone = "noadsdata";
    public static int playerFall = 0;
    public static string fbshare = "fbShare";
    public static string gpluseShare = "gplusShare";
}
