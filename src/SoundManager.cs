/*
 * Plays music one note at a time from built-in note lists, and also plays single sound clips, all
 * through one AudioSource on the same GameObject. OnEnable publishes the component as the static
 * instance and rebuilds musicNotes from twenty string arrays, wrapping each one in a musicsClass.
 * ChooseTrack stores a track index in a static field, rewinds the note position and then calls
 * GameManager.instance.StartGame. Each PlayNextNote call looks up the current note string in
 * AllTones by clip name, plays that clip and steps forward, returning to the first note after the
 * last. Both playback paths stay silent while Preference.MusicStatus equals 1.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marked serializable so Unity can save and show the nested lists held in SoundManager.musicNotes.
/// </summary>
[System.Serializable()]
public class musicsClass
{
    /// <summary>
    /// Kept in playback order. PlayNextNote reads it by position and wraps at its Count.
    /// </summary>
    public List<string> notes;

    /// <summary>
    /// Creates the list up front, so AddMusicTracks can call Add on a new instance without a null
    /// check.
    /// </summary>
    public musicsClass()
    {
        notes = new List<string>();
    }
}
/// <summary>
/// Holds the track table, the playback position and the audio output. OnEnable must run before any
/// playback method, because it fills the audio field and musicNotes.
/// </summary>
public class SoundManager : MonoBehaviour
{

    /// <summary>
    /// Reassigned on every OnEnable, so when more than one SoundManager is enabled, the one enabled
    /// most recently is the one other code reaches through this field.
    /// </summary>
    public static SoundManager instance;
    /// <summary>
    /// The field is static, so the chosen track is shared by all instances and outlives any single
    /// one. The starting value 99 is beyond the twenty tracks OnEnable loads (indexes 0 to 19), so
    /// PlayNextNote throws an ArgumentOutOfRangeException until ChooseTrack stores a valid index.
    /// </summary>
    public static int currentMusicNumber = 99;
    public AudioClip tempAudio;
    public AudioClip btnClick;
    public AudioClip wrongTap;
    public AudioClip buyComplete;

    /// <summary>
    /// Filled by GetComponent in OnEnable. Notes and clips both go through PlayOneShot on this one
    /// source, so they mix instead of replacing each other.
    /// </summary>
    AudioSource audio;
    /// <summary>
    /// Lookup table for GetClipByName, searched from index 0 up. When two clips share a name, the
    /// earlier one is chosen. The clip at index 0 is also the fallback for any name with no match,
    /// so the list must not be empty once notes play.
    /// </summary>
    public List<AudioClip> AllTones;
    /// <summary>
    /// OnEnable refills this list with the built-in tracks, so entries saved in the inspector are
    /// replaced and the tracks keep their indexes.
    /// </summary>
    public List<musicsClass> musicNotes;
    /// <summary>
    /// Position within the current track. It is an instance field, so a newly created SoundManager
    /// starts at 0. A re-enabled instance keeps its old position, because OnEnable does not reset
    /// it. Between calls it ranges from 0 up to the track's Count.
    /// </summary>
    private int currentToneNumber;

    /// <summary>
    /// Each entry is matched against AllTones clip names by exact, case-sensitive comparison, and
    /// array order is play order. OnEnable passes this array first, so it becomes track index 0.
    /// </summary>
    private string[] music1Notes = {"#d2","#a2","d2","g2","d3","#c2","g2","#a1","#d2","g1","#d2","#d1",
   "#a1","#c1","#a1","#a","g1","#a1","g2","f2","#a1","f2","g1","#d2","#g1","c2","c2","#d2","#g2","b1",
   "g2","#d2","g1","#a1","#d2","#d1","#a1","#a","#d1","g1","f1","#g","c1","f1","g1","#a1","#d2","#a1",
   "#d2","g2","#a1","#c2","g2","f2","g2","g2","#d2",
   "#d2","g2","#g1","b1","g2","f2","#g1","b1","g2","g1","#a1","#d2",
   "g2","#a1","g2","f2","#d2","g2","#d2","#a2","g2","#a2",
   "c2","#a2","g2","#a1","#d2","g2","#g1","d2","f2","g1","#a1","#d2","#d2","g2",
   "#a1","#c2","g2","f2","#d2","g1","#a1","g2","#d2","#g1","b1","g2","g2","f2","#g1","#d2",
   "g2","f2","g2","#a1","#a1","g2","f2","#a2","#a2","f2","#g2","#d2","#g2","#g1","c2","g2","f2"};



    /// <summary>
    /// Loaded second, as track index 1. The trailing comma after the last string is allowed by C#
    /// and adds no element.
    /// </summary>
    private string[] music2Notes = {"f2","#g2","#c2","f2","c2","#d2","#c2","f2","c2","#d2","#a1","#c2",
    "c2","#d2","#a1","#c2","f2","#c2","#a1","#c2","#g1","c2","#a1","#c2",
    "#g1","c2","#a1","#d2","#a1","#d2","#a1","#g1","#a1","#g1","#f1","#g1","#f1","f1",
    "f1","#f1","f1","#a1","f1","#d1","f1","#d1","#c1","#d1","#c1","c1","#c1",
    "f","#g","f1","#g1","f2","#g2","#c2","f2","#d2","f2","#d2","#c2","#d2",
    "#g1","#g2","f1","f2","#d2","f2","#d2","#c2","#c2","#d2","#a2","#g2",
    "f2","f2","#d2","f2","#d2","#c2","#a1","#c2","b1","#c2","#g1","b1","#g1","#c2","#d2",
    "f2","#c2","f2","g2","f2","#c2","#c2",
    "f1","#c1","#c1","c1","#a1","c2","f2","#a1","c2",
    "f2","#f2","#f2","f2","d2","#d2","f1","#g1","#f1","a1",
     "f1","#g1","#d1","#f1","#c1","#f1","c1","#f1",
    "#a","#d1","a","#d1","#g","#c1","#f","#G-1",
    "#a","#g","#c","#F-1","#c","f","#c1","#c1","#g","#F-1","#c",
    "#G-1","#g","b","f1","#A-1","f","#a",
    "#d1","#C-1","#G-1","#c",
    "f","#g","#c1","F-1","c","f","#g","c1","f1","#G-1","e","#g","b","e1",
    "#g1","#C-1","#G-1","#c","f","#g","#c1","F-1","c","f","#g","c1","f1","#G-1",
    "e","#g","b","e1","#g1","#C-1","#G-1","#c","f","#g",
    "#c1","f1","#g1","f1","#c1","#g","f","#g","f","#c","#G-1",
    "#c","#G-1","#D-1","#A-1","#d","g","#a","#d1","g1",
    "#d1","#a","g","#d","#A-1","#D-1","#A-1","#d","g","#d","#A-1","#G-1","#d","#f","#a","c1","#f1","#F-1",
    "#c","#f","#a","#c1","#f1","F-1","c","f",
    "#g","c1","f1","#G-1","#d","#f","#a","c1","#f1","#F-1","#c",
    "#f","#a","#c1","#f1",
    "F-1","c","f","#g","c1","f1","#D-1","#A-1","#d","#f","#a","#d1","#f","f",
    "d","#d",};




    /// <summary>
    /// Loaded third, so ChooseTrack(2) selects it.
    /// </summary>
    string[] music3Notes = {"#d2","#a2","c3","c3","#d2","#a2","#d3","g2",
    "#d3","#g2","g3","#g3","#g3","#a3","c4","#a3","#g3","#a2",
    "g3","#g3","g3","#d3","f2","#d3","f3","#g2","f3","#d3","#c3","#c3",
    "#d3","#g2","#a2","#d3","#d2","#g2","#g2","#a2","c3","#c3","#c2",
    "#c3","#d3","#c3","f2","c3","#a2","#d2","#g2","#a2","#d2","#a2",
    "c3","c3","#g2","#a2","c3","#d2","#a2","#d3","g2","#d3","#d3","f3",
    "g3","#g2","g3","#g3","c3","#g3","#a3","c4","#a3","#g3","#d2",
    "#g2","#a2","#g","#d1","#a1","#d1","#g1","#g2","#a2","c3","c1","g1","#d2",
    "g1","c2","#d3","f3","g3","f","c1","f1","c1","#g1","#d2",
    "#d1","c2","g2","c2","c3","#c","#g","#d1","#g","#c2","c1",
    "#g1","c2","#g1","c2","#a","f1","#c2","f1",
    "#g1","#d","#a","#g1","#a","#d1","#g","#d1","c2",
    "#d1","#a1","#d1","#g1","#d1","c","g","#d1","g", "c1","g","#d1","f","c1",
    "#g1","c1","g1","c1","f1","c1"};


    /// <summary>
    /// Loaded fourth, as track index 3. Every string here is looked up by name like any other. An
    /// entry with no clip of the same name plays AllTones[0].
    /// </summary>
    string[] music4Notes = { "c2", "e1", "g1", "c2", "c1", "g2", "g1", "b1", "g2", "c2", "a2", "a1", "e2",
    "a2", "c2", "g2", "g1", "c2", "f2", "d2", "f2", "c2", "e2", "a1", "e2", "f1", "d2",
    "d1", "g1", "d2", "f1", "b1", "e1", "c2", "g1", "c2",
    "d2", "g2", "c2", "g2", "f2", "a1", "b1", "f2", "c2", "e2", "c2", "e2", "a1", "g1",
    "d2", "b1", "a1", "d2", "g1", "g2", "c2", "d2",
    "g2", "e2", "c2", "f2", "a1", "c2", "f2", "c2", "e2", "c2", "e2", "d2", "g1", "b1",
    "c","g","T","e","c1","T","f","c1","T","e","c1",
    "T","d1","a1","g1","g1","e1","R","c1","g1",
    "e1","c1","c1","g1","c1","f1","d1","a1",
    "g1","g","d","B-1"};




    /// <summary>
    /// Loaded fifth, as track index 4.
    /// </summary>
    string[] music5Notes = {"b2","#g2","#f2","e2","#f2","#g2","b2","#g2","#f2","e2","#f2","#g2","#f2",
    "#g2","b2","#g2","b2","#c3","#g2","#c3","b2","#g2","#f2","e2","b1",
    "#g1","#f1","e1","#f1","#g1","b1","#g1","#f1","e1","#f1","#g1",
    "#f1","#g1","b1","#g1","b1","#c2","#g1","#c2","#d2","c2","#a1","#g1",
    "#d3","c3","#a2","#g2","#a2","c3","#d3","c3","#a2",
    "#g2","#a2","c3","#a2","c3","#d3","c3","#d3","e3",
    "c3","e3","#d3","c3","#a2","#g2","e1","b1","e1","b1",
    "e1","b1","e1","#c2","e1","b1","b","#g","#f","e","b",
    "e","b","e","b","#c","#c1","#g",
    "c1","#d1","c1","#a","#g1","c2",
    "#g1","c2","#g1","c2","e1","c2","#g1","c2","#d1","c1","#a"};


    /// <summary>
    /// Loaded sixth, as track index 5. The string.Empty entry is kept as an ordinary note and goes
    /// through the same name lookup as every other entry.
    /// </summary>
    string[] music6Notes = {"b1","d2","b1","d2","b1","d2","b1","d2","b1","e2","b1","e2","b1","#f2",
    "b1","d2","b1","e2","b1","d2","b1","d2","b1","d2","b1","d2",
    "b1","e2","b1","e2","b1","#f2","b1","d2","b1","e2",
    "e1","c2","d2","c2","b1","a1","g1","#f1",
    "d1","b1","c2","b1","a1","g1",
    "#f1","e1","g1","#f1","e1","#d1",
    "a1","g1","#f1","e1","b1","c2","b1","a1","g1","#f1",
    "a1","d2","a2","b2","c3","#c3","d3","b1","d2","b1","d2","b1"
    ,"d2","b1","d2","b1","e2","b1","e2","b1","#f2","b1",
    "d2","b1","e2","b1","d2","b1","d2","b1","d2","b1","d2",
    "b1","e2","b1","e2","b1","#f2","b1","d2","b1","e2",
    "e1","c2","d2","c2","b1","a1","g1","#f1","a1","d2",
    "e2","d2","c2","b1","a1",
    "g1",
    "b1","e2","d2","c2","e2",
    "#f2","e2","d2",
    "#f2","d2",
    "g2","#f2", "c2","e2","#f2","b1","d2","g2","c3","d3","e3","#f3",
    "g3",string.Empty,
    "g1","g1","g1","g1","e1","g1",
    "e1","g1","b","d1","#f1",
    "g1","e1","g1","g1","g1",
    "g1","g1",
    "e1","g1","e1",
    "g1","b","d1","#f1","g1","e1",
    "g1",
    "A-1","#G-1","A-1","B-1","c","#c","d","#F-1",
    "G-1","#F-1","G-1","A-1","#A-1","B-1","c",
    "E-1","A-1","#A-1","B-1","c","#c","#d",
    "e","g","a",
    "b","c1","#c1","d",
    "d1","d1","#f1","a1",
    "d2","g1","g1","g1","g1",
    "e1","g1","e1","g1",
    "b","d1","#f1","g1","e1",
    "g1","g1","g1",
    "g1","g1","e1",
    "g1","e1","g1","b",
    "d1","#f1","g1","e1","g1",
    "A-1","#G-1","A-1","B-1","c","#c","d",
    "c","B-1","#A-1","B-1","c",
    "d","#d","e",
    "d","c","B-1","A-1","c","d","e",
    "#f","d","B-1","B-1","A-1",
    "d","G-1","g1","b1","d2" };


    /// <summary>
    /// Loaded seventh, as track index 6.
    /// </summary>
    string[] music7Notes = {"#c2","#g2","f2","#d2",
        "f2","#a1","f2","#d2","#g2","f2","#d2","#c2","c2",
        "#c2","c2","#g1","f1",
        "#g1","#g1","T","U","#c2","#d2","#g2","f2","#d2",
        "f2","#a1","#c2","c2","#c2","c2","#g1",
        "#d2","f1","#g1","#c2",
        "#g1","#c2","c2","#g1","#d1","f1",
        "f1","f1",
        "#g","#c1","#g","f1","#g1","#c2",
        "c2","#g1","#d1","#d2","#c2","#d2",
        "#d2","#c2","#a","#c1","#a",
        "#c1","#g","c1","#g","c1",
        "#c","#g","c1","#c","#c1","f1",
        "#g1","#c","#c1","f1","#a1","#c",
        "#g","c1","#c1","#G-1","#G-1","#c","#g","#g","#g","#g",
        "#c","#g","#g","#g","#g","#F-1","#c",
        "#f","#g","#f","#g"};



    /// <summary>
    /// Loaded eighth, as track index 7. It is one of the shorter lists, so it wraps back to its
    /// first note sooner than most.
    /// </summary>
    string[] music8Notes = {"a1","#c2","a2",
    "b1","#c2","a1","e2","a2","b1","e2","a1","#c2","a2",
    "b1","#c2","a1","e2","a2","b1","e2","A-1","e","b","e1",
    "a1","#c1","e","A-1","#c1","e","#f","e","#c1","A-1",
    "#c1","e","#f","e","#c1","e2","#f2","e2","#c3"};


    /// <summary>
    /// Loaded ninth, as track index 8. As in music2Notes, the trailing comma before the closing
    /// brace adds no element.
    /// </summary>
    string[] music9Notes = {"a2","#f2","a2","#g2","#g2","#f2","a2","a2","#g2",
    "#f2","d2","#f2","#g2","a2","#f2","a2",
    "#g2","#g2","#f2","e2","e2",
    "d2","e2","d2","b1","d2","#c2","#c2","b1","d2",
    "d2","#c2","b1","g1","b1","#c2","d2","b1",
    "d2","#c2","#c2","b1","a1","a1","g1","a1",
    "a2","#f2","a2","#g2","#g2","#f2","a2",
    "a2","#g2","#f2","d2","#f2","#g2","a2",
    "#f2","a2","#g2","#g2","#f2","e2","e2","d2","e2",
    "d2","b1","d2","#c2","#c2","b1","d2","d2","#c2",
    "b1","g1","b1","#c2","d2","b1","d2","#c2",
    "#c2","b1","a1","a1","g1","a1",
    "D-1","A-1","d","A-1","d","A-1","d","U","d","a","D-1","A-1","d","A-1","d","A-1","d",
    "U","d","#g","D-1","G-1","d","G-1","d","G-1","d","U","d","g","a","D-1","G-1","d",
    "G-1","d","G-1","d","U","d","g","a",
    "#F-1","#c","#f","#c","#f","#c","#f","U","#f","b","d1",
    "#F-1","#c","#f","#c","#f","#c","#f","U","#f","a","c1",
    "G-1","#f","b","#f","b","#f","b","U","b","#f1",
    "G-1","f","b","f","b","f","b","U","a","#c1","e1",

    };

    /// <summary>
    /// Loaded tenth, as track index 9.
    /// </summary>
    string[] music10Notes = {"#a1","#c2","U",
    "b1","#d2","#a1","#c2", "#f1", "#a1","T","T","#a1","#c2","U","b1","#d2","#a1","#c2","#f1","#a1","T","T",
    "b1","#g2","T","b1","#g2",

    "b1","f2","T","T","#a1","#f2",
    "T","#a1","#f2","#a1","#c2","T","T","#f1","b1","#d2",
    "T","#d2","b1","#f2","U","f2","#d2",
    "#g1","#a1","#c2","U","#d2","#c2","#a1","T","T","#f1","b1",
    "#d2","T","#d2","b1","#f2","U","f2",
    "#d2","#g1","#a1","#c2","U","#d2","#c2","#f1","#a1","T",
    "T","b1","#g2","T","#g2","b2","#g2",
    "f2","#c2","#f2","T","T",
    "c2","#d2","#f2","#a2","#a1","#f2","U","#a1","#c2",
    "#f1","#a1","f1","#c2","U",
    "b1","#g1","#c1","#f1","T","b",
    "f1","#a1","U","#c","#f","#a","#c1","#f1","#f","#a","#c1","#f","#a","#c1","#f","#a",
    "#c1","#f","#a","#c1","#c","#g","b","#c","#g","b","#f","#a",
    "#c1","#f","#a","#c1","B-1","#f","#c1","#d1","#f1",
    "#f","#F-1","#c","#g","#a","#c1",
    "#F-1","B-1","#f","#c1","#d1","#f1",
    "#f","#F-1","#c","#g","#a","#c1","#f","#c","#g","b",
    "d","#g","b","#d","#a","#f1",
    "#g","#f1","#c","#a","#c1","#c",
    "#g","b","#f","T",
    "#c","#F-1","#f","#c1","#f1","U","T","T"
    };


    /// <summary>
    /// Loaded eleventh, as track index 10.
    /// </summary>
    string[] music11Notes = {"b1","c2",
    "#c2","d2","g2","d2","c2","b1","a1","U","c2","e2",
    "U","c2","a1","#g1","a1",
    "#a1","b1","d2","c2","b1","a1","g1","#f1",
    "g1","b1","a1","d1","b1",
    "c2","#c2","d2","g2","d2","c2","b1","a1","U","c2","e2",
    "U","d2","#c2","c2","b1","a1","g1","#f1",
    "b1","a1","a1","g1","d1","g","b","d1",
    "b","d1","B-1","d","g","d","g","c","e","a","e","a",
    "a","c1","e1","c1","e1","#f","c1","d1","c1","d1",
    "g","b","d1","b","d1","e","a","#c1","a","#c1",
    "d","g","d1","#f","d1","g","b","d1","b","d1",
    "B-1","d","g","d","g","c","e",
    "a","e","a","#G-1",
    "B-1","e","B-1","e",
    "A-1","c","e","c","e",
    "d","a","c1","#f","c1","g","c1","d1","b","d1",
    "U"
    };

    /// <summary>
    /// Loaded twelfth, as track index 11. Its string.Empty entry stays in the track as one position
    /// like any other.
    /// </summary>
    string[] music12Notes = {"d2","f2",
    "#a1","d2","g1",
    "a1","#a1","d1",
    "#d1",
    "f1",
    "g1",
    "#d1",
    "d1",
    "c1",
    "f1",
    "f1",
    "f2",
    "f3",
    "g2",
    "g3",
    "a2",
    "a3",
    "#a1",
    "#a2",
    "d2",
    "f2",
    "a1",
    "a2",
    "g1",
    "g2",
    "#a1",
    "d2",

    "f1","f2",
    "d2","g1",
    "g2",
    "f1",
    "f2",
    "d2","#a1","f1",
    "g2","g1","#g1","a1","#a1","g2","#g1","e2","f2",
    "f1","d2","g1",
    "g2","a1","a2","#d2","f2",
    "#a1","#a2","d2","f2","a1","a2","g1","g2","#a1",
    "d2","f1","f2","d2","g1",
    "g2","f1","f2",
    "d2","#a1","f1",
    "c2",
    "b1",
    "c2","d2",
    "c2","#a1",
    "a1",
    "g1","f1","c2","#d2","g1",
    "g2",
    "a1","a2",
    "#d2","f2","#a1","#a2","d2","f2","a1","a2","g1","g2","#a1",
    "d2","f1","f2","d2","g1",
    "g2","f1","f2",
    "d2","#a1","f1",
    "g2","g1","#g1","a1","#a1","g2","#g1","e2","f1","f2",
    "#a1","d2","g1","g2","a1",
    "a2",
    "g1","g2",
    "#a1","#d2","f1","f2",
    "#a1","d2","g1","g2","f1",
    "f2","d2","b1","g1","e1",
    "d2","e1","c2","#d1","d2","#d1","c2","d1",
    "#a1","#a1","d2","f2",
    "#a2",string.Empty,
    "d1","f1","#a","d1",
    "g","a","#a","d",
    "#d","f","g",
    "#d",
    "d","c","f","f","f",
    "f1",
    "#d","#d1","c","c1","#A-1",
    "#a","f","#a","d1",
    "f","f","#a","d1","#A-1","f","#a","d1","d",
    "f","#a","d1","#d","#d1","#A-1","#a","c","c1",
    "#c","#c1","d","d1","f","f1","#d","#d1","c","c1","#A-1",
    "#a","f","#a","d1",
    "f","f","#a","d1",
    "#A-1","f","#a","d1",
    "d","#c","c","a",
    "c1","f1","c","g",
    "#a","c1","e1","f","a","c1","f","f1",
    "#d","#d1","c","c1","#A-1",
    "#a","f","#a","d1","f","f","#a","d1","#A-1","f","#a","d1","d","f","#a","d1","#d","#d1",
    "#A-1","#a","c","c1","#c","#c1","d","d1","#d","#d1","f","f1","#d","#d1","d","d1",
    "f","#a","d1",
    "g",
    "g",
    "b","d1","f1","c","g","#a",
    "c","g","#a","f","a","f","a","#A-1","#a","f","f1","g","g1","f","f1","d","d1","c"
    ,"c1","#A-1","#a","#A-1","#a"};

    /// <summary>
    /// Loaded thirteenth, as track index 12.
    /// </summary>
    string[] music13Notes = {"f1","#a1","c2","#c2","f1","#f1","#a1","#g1","#a1","c2","#g1","c2","#f2",
    "f2","#g1","c2",
    "#g2",
    "#a2",
    "#a2",
    "c3","#c3","#d3","#c3",
    "f2","#a1",
    "#d2","#f2",
    "f2","f1","#c2",
    "f1","#f1","#a1","#g1","#a1","c2","#g1","c2","#f2","f2","#g1","c2",
    "#g2",
    "#d2",
    "#f2",
    "#A-1",
    "f",
    "#a",
    "c1",
    "#c1",
    "#d","#a",
    "#d1","f1","#f1",
    "#G-1","#d","#g",
    "#c",
    "#g",
    "#c1","f1",
    "#F-1",
    "#c",
    "#f","#a","#c1",
    "f1",
    "#A-1",
    "f",
    "#a",
    "c1",
    "#c1",
    "#d",
    "#a",
    "#d1","#f1","#a1","#c2",
    "f",
    "c1","f1","g1","a1",
    "F-1",
    "c",
    "f","a","c1",
    "#A-1",
    "f","#a","c1","#c1","#d",
    "#a",
    "#d1",
    "f1","#f1","#G-1","#d",
    "c1",
    "#d1","#d1",
    "#c","#g","#c1","f1"};

    /// <summary>
    /// Loaded fourteenth, as track index 13.
    /// </summary>
    string[] music14Notes = {"a2","e2","d2","e2","e2","d2","e2","c3","b2","a2","a2","e2","d2","e2","e2",
    "d2","e2","c3","b2","a2","d2","d2","e2","d2","d2","e2","d2","a2","g2","f2",
    "e2","e2","f2","e2","e2","f2","e2",
    "a2","#g2","b2","a2","e2","d2","e2","e2","d2","e2","c3","b2","a2",
    "a2","e2","d2","e2","e2","d2","e2","c3","b2","a2",
    "A-1","e","a","A-1","e","a","A-1","e","a","b","c1","b","c1",
    "e1","F-1","c","a","F-1","c","a","F-1","c","f","g","a","c1","f1",
    "d","a","d1","d","a","d1","d","a","d1","e1","f1","d1","a",
    "f","e","#g","a","b","c1","b","c1","d1","e1","#d1","e1","f1","e1","d1","b","#g",
    "A-1","e","a","A-1","e","a","A-1","e","a","b","c1","b","c1","e1",
    "F-1","c","a","F-1","c","a","F-1","c","f","g","a","c1","f1"

    };


    /// <summary>
    /// Loaded fifteenth, as track index 14.
    /// </summary>
    string[] music15Notes = {"f1","#a1","#a1","#d2","#a1","d2","g1","c2","a1",
    "c2","g2","#a1","d2","f2","f1","#a1","#d1",
    "#a1","#d2",
    "f1","#a1","d2","g1","c2","g1","#a1","g1","#a1",
    "d2","a1","c2","f1","#a1","#a1","#d2","#a1","d2","g1","c2","a1","c2",
    "g2","#a1","d2","f2","#a1","f2",
    "#a2","#a1","#d2","g2","#a1","d2","f2","#a1","#d2","#a1","d2","a1","c2","a1","d2","#a1",
    "f1","#a1","d2","c2","#a1","#d2","d2","c2","g1","g2","a1","f2","#a1",
    "f1","#a1","#d2","#a1","d2","#a1","c2","g1","#f1","#a1","g1","#a1","d2","g1","#f1",
    "g1","#g1","c2","f1","#a1","d2","c2","#a1","#d2","d2","c2","g1","g2","a1","f2","#a1",
    "f2","#a2","#d2","g2","#a1","d2","f2","#a1","#d2","#a1","d2","#a1","a1","c2","#d1",
    "a1","d2","#d1","d1","#a1","d2","d2","c2","d2",
    "a1",
    "d2","#a1","d2","g2","#a2",
    "#a2","e2","#f2","a2","a2","d2","a2",
    "g2","f2","g1","f2","#d2","#d2","g1","#d2","d2","#a1","d2",
    "a1","d2","a1",
    "g1",
    "d1","d1","c1","d1",
    "g","#a","c1","d1",
    "f1","a1","a1","d1",
    "e1","g1","g1","c1","g1","f1","e1",
    "#a","e1","d1","d1","a","d1",
    "c1","#a","d1","#a","g1","#a",
    "f1","#a","e1","#a","#d1",
    "#a","d1","#g","#a","d1","g","#a",
    "#a","#d1","#d1","c1","e1", "f1","#A-1","f","d1","#a","g1",
    "#a","f1","#a","e1","#a","#d1","#a","d1","d1","#d1","f1","g1","g1","#d1","f1","d","#d1","#a","d1","f",
    "g","a","#a","d1","#a","g1",
    "#f1","f1","e1","#d1","d1","#g","#a","#c1","d1","g","#d1","#a","f1","#d1","#d1","c1","e1","f1","#d1", "d1",
    "c1","#a","d1","#a","g1","#f1",
    "f1","e1","#d1","d1","#c1","d1","#d1","f1","g1","f1",
    "f","#a","#f","d1","g","d1",
    "c1","d1","#a","#f1","g1","c1","#g1","a1","d1","#a1",
    "d","#f",
    "c1","g","#a","e","#a","f","a",




    "#A-1","c","A-1","c","#A-1",
    "f","c", "f"
    };


    /// <summary>
    /// Loaded sixteenth, as track index 15.
    /// </summary>
    string[] music16Notes = {"c2","b1","c2","f1","#d2","e1","#c2","#g1","#a1",
    "c2","#g1","#c1","f1","c1","#d1","#d1","#d1","g1","#g1","#a1","g1","f1","#d1",
    "c2","#g1","#c1","f1","c1","#d1","#d1",
    "c2","b1","c2","f1","#d2","e1","#c2","#g1","#a1",
    "c2","#g1","#c1","f1","c1","#d1","c2","b1","g1","#a1","g1",
    "#g1","#a1","c2","d2","#d2","f2","g2","#g2","a2","#a2","b2",
    "c3", "#c3", "d3","#a2","#g2","#a2", "g3","f3","f3",
    "#d3","f4","#d4","#c4","#a3","g3","#d3","#c3","#a2","g2","#d2","d2","#d2","#c2","#d2",
    "#a1","#d2","b1","#d2","c2","b1","c2","f1","#d2","e1","#c2",
    "#g1","#a1","c2","#g1","#c1","f1","c1","#d1","#d1","#d1","g1","#g1","#a1",
    "g1","f1","#d1","c2","#g1","#c1","f1","c1","#d1","#d1","c2","b1","c2","#d1",
    "#f1","#d2","c2","#a1","f1","#g1","#c2","f2","e2","#g2","#g2",
    "#G-2","#G-1","#d","#g","c1","#g","#d","#G-1","f", "#g", "#c1","#g","e","#G-1","#d",
    "#g","c1","#g","#d","#G-1","#d","#g","c1","#g","#d","#D-1","#d","g","#c1","g","#d",
    "#D-1","#d","g","#c1","g","#d","#G-1","#d","#g","c1","#g","#d","#G-1","#d","#g","c1",
    "#g","#d","#G-2","#G-1","#d","#g","c1","#g","#d","#G-1","f","#g","#c1","#g","e","#G-1", "#d", "#g", "c1","#g","#d", "#G-1","#d","#g","c1","#g","#d",
    "#A-1","g","#a","#d1","#a","g","#A-1","#g","#a","d1","#a","#g","#D-1","#c1","#d1","#c1","#d1","g1",
    "S","#G-2","#G-1","#d","#g","c1","#g","#d","#G-1","f","#g","#c1","#g","e","#G-1", "#d", "#g", "c1","#g","#d", "#G-1","#d","#g","c1","#g","#d",
    "#D-1","#d","g","#c1","g","#d","#D-1","#d","g","#c1","g","#d","#G-1","#d","#g","c1","#g","#d","#G-1","#d","#g","c1",
    "#g","#d","#G-2","#G-1","#d","#g","c1","#g","#d","#G-1","#f","#g","c1","#g","#f","#C-1","#c","f","#g","#c1","#g","f",
    "#C-1","#c","e","#g","#c1","#g","e"};


    /// <summary>
    /// Loaded seventeenth, as track index 16.
    /// </summary>
    string[] music17Notes = { "c2","d2","e2","c2","c2","d2","e2","c2",
    "e2","f2","g2","e2","f2","g2","g2","a2","g2","f2","e2","c2","g2",
    "a2","g2","f2","e2","c2","d2","g1","c2","d2","g1",
    "c1","e1","g1","c2","c",
    "g","e","g","c","g",
    "e","g","c","g","e","g","c","g","e", "g","c","g","e","g","c","g","e","g","c","g","e",
    "g","c","g","e", "g","d", "g", "B-1","g", "c","g","e", "g","d","g","B-1","g","c",
    "g","e","g",
    "d","g","B-1","g","c","g","e","g","d","g","B-1","g","c"
};


    /// <summary>
    /// Loaded eighteenth, as track index 17.
    /// </summary>
    string[] music18Notes = {"e1","f1","g1","f1","e1","f1","c2","#a1","a1",
    "#a1","#d2","d2","#c2","d2","g2","#f2","f2","e2","#d2","#c2","d2","b1","c2",
    "e1","f1","g1","f1","e1","f1","#a1","a1",
    "#g1","a1","d2","c2","b1","c2","a2","#g2","g2","#f2","f2","e2","#d2","#c2","d2",
    "#A-1","#a","d1","#a","d1","F-1","#a","d1","#a","d1",
    "#A-1","#a","d1","#a","d1","F-1","#a","d1","#a","d1",
    "#A-1","#a","d1","#a","d1","F-1","#a","d1","#a","d1",
    "#A-1","#a","d1","#a","d1","F-1","#a","d1","#a","d1",
    "A-1","c1","#d1","c1","#d1","F-1","c1","#d1","c1","#d1",
    "c","a","#d1","a","#d1","F-1","a","#d1","a","#d1",
    "c","a","#d1","a","#d1","F-1","a","#d1","a","#d1",
    "c","a","#d1","a","#d1","F-1","a","#d1","a","#d1",
    "A-1","c1","#d1","c1","#d1","F-1","c1","#d1","c1","#d1",
    "#A-1","#a","d1","#a","d1"
    };


    /// <summary>
    /// Loaded nineteenth, as track index 18.
    /// </summary>
    string[] music19Notes = {"g1","e1","g1","c2","c2","d2","c2","b1",
    "a1","a1","a1","d2","d2","e2","d2","c2","b1","g1",
    "g1","e2","e2","f2","e2","d2","c2","a1","g1",
    "g1","a1","d2","f1","g1","b1","e1","g1","c2",
    "g2","e2","g2","c3","e2","c3","d3","c3","b2","f2","a2","f2","a2","f2",
    "a2","#f2","a2","d3","d3","e3","d3","c3","b2","g2","g2",
    "e3","e3","f3","e3","d3","c3","a2","g2","g2","a2",
    "d3","f2","g2","b2","e2","g2","c3",
    "g1",
    "T",
    "c","g","e1","g","e1","g","f","c1","f1","c1","f1","c1","d","a","d1","e1","#f1","d1",
    "G-1","d","g","a","b","g","e","b","e1","#g1","b1",
    "A-1","e","a","c1","e1","f","c1","f1","g",
    "G-1","c","g","c1","d1","e1","c","g","c1","d1","e1","c1","f",
    "c1",
    "f1",
    "g1",
    "a1",
    "f1",
    "d","a","d1","e1","#f1","g","d1","g1","a1","b1","g1","e","#g","b","e1","#g1","b1",
    "A-1","e","a","c1","e1","f","c1","f1","g","G-1","c","g","c1","d1","e1"};


    /// <summary>
    /// Loaded twentieth and last, as track index 19.
    /// </summary>
    string[] music20Notes = {"#c1","a1","e1","a1","d1","b1","e1",
    "#c2","#c1","a1","e1","#c2","d1","b1","e1",
    "#c1","a1","e1","a1","d1","b1","e1",
    "#c2","a1","#g1","e1","a1","a1","b1","#c2","d2","#c2","d1","b1","#c1","a1","#g1","e1","#f1","#g1",
    "#c1","a1","e1","a1","a1","a1","b1","#c2","a1","#c2","b1",
    "e1","a1","a1","b1","#c2","a1","#g1","e1","a1","a1",
    "b1","#c2","d2","#c1","#c2","b1","a1","#g1","e1","#f1","#g1",
    "a1","#c1","e1","a1","#c1","e1","a","a","b","a","a","e","b","d","#c","e","a","#g","a",
    "d","#f","a","e","b","#g","a","b","a","a","A-1","e","a","#c","e",
    "a","A-1","e","a","#c","e","b","A-1","#f","a","#c","#f","a","A-1","e","a","#c","e","a",
    "d","#f","a","A-1","#f","a","e","a",
    "A-1","e","a","e","#g","b","B-1","#g","b",
    "A-1","e","a","a"
    };


    string[] music21Notes = {"a","#a","c1","#a","e","c1","d1","e1","a","f1","e1","f1","a","c1","c1",
    "f","d1","f","d1","c1","#a","f","c1","f","d","#a","d","f","a",
    "e","g","a","#a","c1","#a","g","c1","e","g","c1","d1","e1","a",
    "f1","g","e1","a","f1","a","c1","f1","a1","c1",
    "a","d1","f1","e1","f1","#a1","d2","f1","c2","a1","d1",
    "f1","d1","e1","f1","#a","d1","a1","g1","g1","f1",
    "c1","d1","g1","e1","f1","e1","f1","e1","f1","e1","f1","e1","f1","#a1","a1",
    "g1","f1","e1","f1","a1","d1",
    "f1","a1","d2","d2","f2","a2","d3",
    "d1","e1","d1","#a","d1","f1","#a","d1","a1","d1","e1","f1","#a","d1",
    "a1","g1","g1","f1","F-1","c","a",
    "E-1","c","g","D-1","A-1","f","A-1","C-1","A-1","c","#A-2","F-1","d",
    "A-2","F-1","A-1","G-2","D-1","#A-1","C-1","G-1","e","c","F-1","c","f","a","c",

    "E-1","c","g","c","D-1","A-1","f","D-1","A-1","C-1","A-1","c","A-1",
    "#A-2","#A-1","C-1","c","A-2","A-1","D-1","d","G-1","d","g","G-1","d",
    "c","#C-1","D-1","A-1","d","f","#C-1","A-1","#c","a","C-1",
    "A-1","c","e","a","c","B-1","f","a",
    "d1","G-1","#a","G-1","G-1","c","e","C-1","c"

    };


    string[] music22Notes = {"#d2","f2",
    "#f2","#a2","c3","#c3","c3","#g2","f2","f2","#d2","#c2","c2","f2","a2","#a2", "c3",
    "#d2","f2","#f2","#f2","#a2","#g2","#f2","#a2","f2","#d2","#c2","c2","f2","c2","#c2","#a1","#a1","c2","#c2","#a1","#a1",
    "c2","#c2","#a1","#a1","c2","#c2","c2","#a1","#c2","c2","#a1",
    "f2","f2","f2","#d2","f2","#f2","#f2","#f2",
    "f2","#d2",
    "#a2","f2","#d2", "#c2",
    "T","#d","#a","f1","#f1","#a1","#c2",
    "T","#c","#g","#c1","f1","#g1","#c2","c","g","#a","#d1","#a1","#a","#d1","g1",
    "f","c1","f1","a1","#d","#d1","#f1","#a","#d1","#f1","#d","#d1","#f1",
    "#a","#d1","#f1","#c","#c1","f1","#a","#c1","f1","#c","#c1","f1","#a","#c1","f1","c","c1","#d1",
    "#a","c1","#d1","F-1","c1","#d1","f","c1","#d1","#A-1","#c1","f1","f","#c1","f1","#A-1",
    "#A-1","#c1","f1","f","#c1","f1","#A-1","#c1","f1","f","#c1","f1","#A-1","#c1","f1","f","#c1","f1","#A-1","#c1","f1","f","#c1",
    "f1","#A-1","#c1","f1","f","#c1","f1","#A-1","#c1","f1","f","#c1","f1","#A-1","#c1","f1",
    "f","#c1","f1",
    "F-1","#a","c1","f1","c","#a","c1","f1","F-1","a","c1","f1","c","a","c1","f1",
    "#d","#d1","#f1","#a","#d1","#f1","#d","#d1","#f1","#a","#d1","#f1",
    "#c","#c1","#a1","#a","#c1","#a1","#c","#c1","#a1","#a","#c1","#a1"

    };

    string[] music23Notes = {"#f2","a2","#c3","e3","#c3","#c3",
    "b2","#c3","#c3","b2","#c3","#f2","#g2","a2","#c3","b2","a2","#f2","e2","#c2",
    "#f2","a2","#c3","e3","#c3","#c3","b2","#c3","#c3","b2","#c3","#f2","#g2","a2","#c3","b2","a2","#f2","e2","#f2",
    "#f2","a2","#c3","#f3",
    "#f1","a1","#c2","e2","#c2","#c2",
    "b1","#c2","#c2","b1","#c2","#f1","#g1","a1","#c2","b1","a1","#f1",
    "e1","#c1","#f1","a1","#c2","e2","#c2","#c2",
    "b1","#c2","#c2","b1","#c2","#f1","#g1","a1","#c2","b1","a1","#f1",
    "e1","#f1","#f2","#g2","a2",
    "b2","#c3","d3","e3","d3",
    "#c3","#g2","b2",
    "b2","#c3",
    "#g2","b2","a","#c1","#f1","a","#c1","e1","#f","a","#f1","#g","#c1","f1","a",
    "#c1","#f1","a","#c1","e1","a","#c1","#f1","#g","#c1","e1",
    "#f1","#c2","#c2",
    "b1",
    "a1","#f","#c1","#f1","a","#c1","#f1","a","#c1","e1","#f","a","#f1","#g","#c1","f1","a",
    "#c1","#f1","a","#c1","e1","a","#c1","#f1","#g","#c1","e1",
    "#f1","a1","#c2","#f2","a","a1","#c2",
    "a1","#c2","e","a1","#c2","e","#g1","b1","#g1","b1","#g","#g1","b1"
    };

    string[] music24Notes = {"#g1",
    "#a1","#G-1","#d","#g","c1","#g","#d","#c","f","#g","#c1","#g","f","#G-1","#d","#g","c1","#g","#d",
    "#G-1","#d","#g","c1","#g","#d","#G-1","#d","#g","c1","#g","#d","#G-1","#d","#g","c1","#g","#d","#d","g","#a","#d1","#a","g","#d",
    "g","#a","#d1","#a","g","#G-1","#d","#g","c1","#g","#d","#c","f","#g","#c1","#g","f","#G-1","#d","#g","c1","#g","#d",
    "#G-1","#d","#g","c1","#g","#d","#G-1","#d","#g","c1","#g","#d","#d","g","#a","#d1","#a","g",
    "#g1","#d1","c1","#g","#d","c","#G-2","#G-1","#g1","c2","#a1","#g1","#a1","#g1","f1","#d1","#g1","c2","#d2","#g2",
    "c3","#d3","#g1","#a1","#g1","c2","c2","c2","#d2","#d2","c2","#a1","#d2","g2","#a2","#d3","g3","#a3",
    "#g1","#a1","#g1","c2","#a1","#g1","#a1","#g1","f1","#d1","#g1","c2","#d2","#g2","c3","#d3",
    "#g1","#a1","#g1","c2","#a1","#g1","#a1",
    "#g1","g1","#g1","#g1"
    };

    string[] music25Notes = {"d2","c2","b1","g2","b2","d2","b1","c2","a2","c3",
    "c2","b1","a1","#f2","a2","#f2","g2","b2","g2","b2","g2",
    "d2","c2","b1","d2","g2","b2","d2","b1","c2","e2","a2","c3","e2",
    "c2","b1","d2","g2","a1","d2","#f2","g2",
    "d2","b2","b1","g2","d2","e2","d2","c2","b1","g2","a2","g2","a2","b2",
    "d2","b1","d2","b1","c2","a2","b2","a2","b2","c3",
    "c2",
    "d2","c2","b1","a1","#f2","g2","#f2","g2","a2","a2","#f2","a2","#f2","g2","a2","b2","a2","g2","a2","b2","a2","g2",
    "d2","e2","d2","c2","b1","d2","g2","d2","g2","b2","d2","b1","d2","b1","c2","e2","a2","e2","a2","c3",
    "e2","c2","e2","c2","b1","d2","b1","d2","g2","a1","d2","a1","d2","#f2","g2","#f2","e2","d2","c2",
    "b1","a1","g1","d2","c2","g","b","d1","d","#f","a",
    "d","#f","a","g","b","d1","g","b","d1","g","b","d1","g","b","d1","c","e","a","d","g","b",
    "d","#f","a","g","g","d1","g","b","g","b","d1","g","b","d1","g","b","d1","g","b","d1","a",
    "c1","d1","a","c1","d1","a","c1","d1","a","c1","d1","#f","a","d1","#f","a","d1","d","a","d1","d",
    "a","d1","g","b","d1","g","b","d1","g","b","g","b","d1","g","b","d1","g","b","d1","g","b","d1","c",
    "e","a","c","e","a","c","e","a","c","e","a","d","g","b","d","g","b","d","#f","c1","d","#f","c1","g","b"
    };






    /// <summary>
    /// Runs on every enable, not only once. Each run refills musicNotes with the twenty tracks, so
    /// indexes 0 to 19 always point to them.
    /// </summary>
    void OnEnable()
    {
        // Set first, so the component is reachable through the static field even if a later step
        // in this method throws.
        instance = this;
        // Requires an AudioSource on the same GameObject. Without one this returns null, and the
        // first PlayOneShot in PlayNextNote or PlayThisSound throws a NullReferenceException.
        audio = GetComponent<AudioSource>();
        // Without this Clear, a second enable would append the same twenty tracks again at indexes
        // 20 to 39, and the list would grow on every enable. The list itself must already exist
        // here. For a public serialized field, Unity's serializer normally provides it.
        musicNotes.Clear();

        // The call order fixes the track indexes. This first call becomes index 0, the next index
        // 1, and so on up to index 19. Reordering these calls renumbers the
        // tracks that ChooseTrack selects.
        AddMusicTracks(music1Notes);
        AddMusicTracks(music2Notes);
        AddMusicTracks(music3Notes);
        AddMusicTracks(music4Notes);

        AddMusicTracks(music5Notes);
        AddMusicTracks(music6Notes);
        AddMusicTracks(music7Notes);
        AddMusicTracks(music8Notes);

        AddMusicTracks(music9Notes);
        AddMusicTracks(music10Notes);
        AddMusicTracks(music11Notes);
        AddMusicTracks(music12Notes);

        AddMusicTracks(music13Notes);
        AddMusicTracks(music14Notes);
        AddMusicTracks(music15Notes);
        AddMusicTracks(music16Notes);

        AddMusicTracks(music17Notes);
        AddMusicTracks(music18Notes);
        AddMusicTracks(music19Notes);
        // This call places music20Notes at index 19, the highest index that PlayNextNote can read
        // after this method.
        AddMusicTracks(music20Notes);

    }


    /// <summary>
    /// The track number is not checked. Any value outside 0 to 19 is stored as given, and the
    /// failure shows up later as an ArgumentOutOfRangeException in PlayNextNote.
    /// </summary>
    public void ChooseTrack(int trackNum)
    {
        // Written to the static field, so it stays in effect for any SoundManager that plays next.
        currentMusicNumber = trackNum;
        // Rewinds so the new track starts at its first note, instead of continuing from the old
        // track's position.
        currentToneNumber = 0;
        // The index and the rewind are set before StartGame runs, so anything it triggers finds
        // the chosen track ready at note 0.
        GameManager.instance.StartGame();
    }

    /// <summary>
    /// Wraps one array in a new musicsClass and appends it, so the track's index equals
    /// musicNotes.Count before the call. The first call after Clear lands at 0.
    /// </summary>
    void AddMusicTracks(string[] tempArrayOfMusic)
    {
        // A new holder for every call, so no two tracks share a note list.
        musicsClass tempMusic = new musicsClass();
        // Copies the elements one by one in array order. An empty array produces a track with zero
        // notes.
        for (int i = 0; i < tempArrayOfMusic.Length; i++)
        {
            tempMusic.notes.Add(tempArrayOfMusic[i]);
        }

        // Appended at the end, which is why the order of calls in OnEnable decides the track
        // numbers.
        musicNotes.Add(tempMusic);
    }


    /// <summary>
    /// Plays one note per call and advances. The wrap check below starts the track again after its
    /// last note.
    /// </summary>
    public void PlayNextNote()
    {
        // Returning early leaves currentToneNumber unchanged, so while MusicStatus equals 1 the
        // calls play nothing, and playback resumes from the same note once it changes.
        if (Preference.MusicStatus == 1)
            return;

        // The position wraps at Count. With 5 notes the sequence is 0, 1, 2, 3, 4, then 0 again.
        // With 1 note it always plays index 0. With 0 notes the index resets to 0, and the lookup
        // below throws.
        if (currentToneNumber >= musicNotes[currentMusicNumber].notes.Count)
        {
            // After the last note is played, the position is left equal to Count. This check runs
            // before the lookup, so the reset happens on the following call. With 3 notes, the
            // stored value goes 1, 2, 3, and the fourth call resets it to 0 and plays the first
            // note.
            currentToneNumber = 0;
        }
        // The lookup walks AllTones on every call, so the cost of each note grows with the number
        // of clips. If no clip has the note's name, the clip at AllTones[0] plays.
        AudioClip tempClip = GetClipByName(musicNotes[currentMusicNumber].notes[currentToneNumber]);
        // PlayOneShot does not stop earlier one-shots on this source, so notes played in quick
        // succession overlap instead of cutting each other off.
        audio.PlayOneShot(tempClip);
        // Advanced only after a clip has played. If the lookup or playback throws, the position
        // stays on the same note.
        currentToneNumber++;
    }

    /// <summary>
    /// Uses string.Equals, which compares ordinally and with case sensitivity, so a name matches
    /// only a clip whose name is identical character for character.
    /// </summary>
    AudioClip GetClipByName(string clipName)
    {

        // Stops at the first match, so when names are duplicated, the clip with the lowest index
        // wins.
        for (int i = 0; i < AllTones.Count; i++)
        {
            if (clipName.Equals(AllTones[i].name))
            {
                return AllTones[i];
            }
        }
        // Reached when nothing matches, and with an empty AllTones the loop is skipped entirely.
        // In that case this index throws an ArgumentOutOfRangeException, and otherwise the first
        // clip plays in place of the missing name.
        return AllTones[0];
    }

    /// <summary>
    /// Plays any given clip once, under the same MusicStatus gate as the note player. It leaves the
    /// current track and note position untouched.
    /// </summary>
    public void PlayThisSound(AudioClip clip)
    {
        if (Preference.MusicStatus == 1)
            return;

        // Goes through the same AudioSource as the notes, so a clip played here can sound together
        // with a note that is still playing.
        audio.PlayOneShot(clip);
    }


}
