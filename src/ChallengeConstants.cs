/*
 * Holds the challenge bounds, per-challenge targets and bullet counts, and the cleared challenges.
 * Cleared challenges persist in PlayerPrefs under "challenges" as a comma-separated string, with
 * "0" meaning none. A separate "GetTotal" counter is raised by clearIt once per newly cleared
 * challenge.
 */
using UnityEngine;

public class ChallengeConstants {

    public static int challengeLowerBound = 1;
    public static int challengeUpperBound = 5;
    

    public static int[] bullets = new int[]{0, 30, 50, 70, 90, 110};
	public static int[] target =  new int[]{100, 20, 40, 60, 80};

    public static int getTotalChallengesCleared()
    {
        return PlayerPrefs.GetInt("GetTotal", 0);
    }

    public static void increment()
    {
        PlayerPrefs.SetInt("GetTotal", PlayerPrefs.GetInt("GetTotal", 0) + 1);
    }

    public static bool isChallengeCleared(int l)
    {
        string cleared = PlayerPrefs.GetString("challenges", "0");
        if (cleared == "0")
            return false;

        // Whole entries are compared, so in "11,3" challenge 1 is not found but 3 is.
        string[] split = cleared.Split(',');
        string find = "" + l;
        foreach(string number in split)
        {
            if (number == find)
                return true;
        }

        return false;
    }

    public static void clearIt(int l)
    {
        // Returning early for a cleared challenge keeps both the list and GetTotal free of
        // repeats.
        if (isChallengeCleared(l))
            return;

        // Achievements
        if (l == 1)
        {
         SocialExample.clrAchInt(0);
        }

        if (l == 5)
        {
          SocialExample.clrAchInt(4);
        }
        // Achievements End

        string cleared = PlayerPrefs.GetString("challenges", "0");
        if (cleared == "0")
        {
            PlayerPrefs.SetString("challenges", "" + l);
        }
        else
        {
            PlayerPrefs.SetString("challenges", cleared + "," + l);
        }
        increment();
    }
}
