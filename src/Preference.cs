/*
 * Static accessors that keep the player's counters and settings in PlayerPrefs under fixed keys.
 * Every getter reads its key fresh and returns a default when the key is missing. Every setter
 * writes straight through with SetInt, and nothing here calls PlayerPrefs.Save.
 */
using PianoJumpGame;
using UnityEngine;

public class Preference
{
    const string HIGHSCORE = "Highscore";
    const string MUSIC_STATUS = "MusicStatus";
    const string LIFE_COUNTER = "LifeCounter";
    const string MUSIC_NOTES = "MusicNotes";
    const string DIAMOND_COUNTER = "DiamondCounter";

    const string PLAYER_LEVEL = "PlayerLevel";
    const string PLAYER_XP = "PlayerXP";

    public static int MusicNotes
    {
        get
        {
            // A new player starts with 10 music notes.
            return PlayerPrefs.GetInt(MUSIC_NOTES, 10);
        }

        set
        {
            PlayerPrefs.SetInt(MUSIC_NOTES, value);
        }
    }

    public static int LifeCounter
    {
        get
        {
            // A new player starts with 25 lives, which PlayerData.UpdateLife needs to be above
            // zero to change at all.
            return PlayerPrefs.GetInt(LIFE_COUNTER, 25);
        }

        set
        {
            PlayerPrefs.SetInt(LIFE_COUNTER, value);
        }
    }

    public static int DiamondCounter
    {
        get
        {
            return PlayerPrefs.GetInt(DIAMOND_COUNTER, 0);
        }

        set
        {
            PlayerPrefs.SetInt(DIAMOND_COUNTER, value);
        }
    }

    public static int PlayerLevel
    {
        get
        {
            return PlayerPrefs.GetInt(PLAYER_LEVEL, 1);
        }

        set
        {
            PlayerPrefs.SetInt(PLAYER_LEVEL, value);
        }
    }

    public static int PlayerXP
    {
        get
        {
            // XP defaults to 1, not 0, so a fresh level-1 bar shows 1 of 100.
            return PlayerPrefs.GetInt(PLAYER_XP, 1);
        }

        set
        {
            PlayerPrefs.SetInt(PLAYER_XP, value);
        }
    }

    public static int MusicStatus
    {
        get
        {
            return PlayerPrefs.GetInt(MUSIC_STATUS, 0);
        }

        set
        {
            PlayerPrefs.SetInt(MUSIC_STATUS, value);
        }
    }

    public static int HighScore
    {
        get
        {
            return PlayerPrefs.GetInt(HIGHSCORE, 0);
        }

        set
        {
            PlayerPrefs.SetInt(HIGHSCORE, value);
        }
    }
}
