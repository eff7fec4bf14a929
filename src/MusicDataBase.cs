using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The songs to choose from, on the object tagged "MusicDatabase". currentMusicNumSelected is the
/// chosen song: an index into SoundManager's tracks and into musicDataList.
/// </summary>
public class MusicDataBase : MonoBehaviour
{
    public int currentMusicNumSelected;
    public List<MusicData> musicDataList;
}

[System.Serializable]
public class MusicData
{
    public string songName;
}
