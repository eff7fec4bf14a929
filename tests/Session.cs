using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public record Seen(string Name, int X, int Y, float Alpha, string Colour)
    {
        public bool Untapped => Colour == "0.00,0.00,0.00";
    }

    /// <summary>One run of the start on a scene, driven with the start's own commands, from empty
    /// saved values unless some are given.</summary>
    public sealed class Session : IDisposable
    {
        readonly StringWriter output = new StringWriter();
        int read;
        public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        public bool Ended;
        public string Opening;

        public Session(string scene, int song = 0, string prefs = null, int seed = 1)
        {
            if (prefs != null) File.WriteAllText(PrefsFile, prefs);
            Environment.SetEnvironmentVariable("PLAYER_PREFS", PrefsFile);
            UnityEngine.Random.InitState(seed);
            Program.Open(new[] { scene, song.ToString() }, output);
            Opening = Take();
        }

        string Take()
        {
            var all = output.ToString();
            var text = all.Substring(read);
            read = all.Length;
            return text;
        }

        /// <summary>Runs commands and returns what they printed.</summary>
        public string Do(params string[] commands)
        {
            foreach (var c in commands)
                if (!Ended && !Program.Execute(c)) Ended = true;
            var text = Take();
            Assert.DoesNotContain("error ", text);
            return text;
        }

        public List<Seen> Look() => Do("look").Split('\n')
            .Where(l => l.StartsWith("look ") && !l.StartsWith("look end"))
            .Select(l => l.Trim().Split(' '))
            .Select(w => new Seen(w[1], int.Parse(w[2]), int.Parse(w[3]),
                float.Parse(w[4].Split(',')[3], CultureInfo.InvariantCulture), w[4].Substring(0, w[4].LastIndexOf(','))))
            .ToList();

        public void Dispose()
        {
            Program.Close();
            File.Delete(PrefsFile);
        }
    }

    /// <summary>Plays the tiles game as a player: the lowest untapped black tile is tapped, a big
    /// tile is held along its segments.</summary>
    public static class Player
    {
        public static Seen LowestBlack(Session s, bool wait = true)
        {
            for (int i = 0; i < 40; i++)
            {
                var black = s.Look().Where(t => (t.Name == "Black" || t.Name == "BigTile") && t.Untapped && t.Alpha == 1)
                    .OrderBy(t => t.Y).FirstOrDefault();
                if (black != null || !wait) return black;
                s.Do("wait 0.1");
            }
            return null;
        }

        public static Seen LowestWhite(Session s) => s.Look().OrderBy(t => t.Y).First(t => t.Name == "White");

        /// <summary>Plays the next black tile; returns what it printed.</summary>
        public static string PlayNext(Session s)
        {
            var tile = LowestBlack(s);
            if (tile.Name == "Black") return s.Do($"tap {tile.X} {tile.Y}");
            return s.Do($"press {tile.X} {Math.Max(tile.Y - 300, 5)}", $"move {tile.X} {tile.Y}", $"move {tile.X} {tile.Y + 300}", "release");
        }

        /// <summary>Taps black tiles until one is a big tile, which is left unplayed.</summary>
        public static Seen PlayUntilBigTile(Session s, ref int score)
        {
            while (true)
            {
                var tile = LowestBlack(s);
                if (tile.Name == "BigTile") return tile;
                s.Do($"tap {tile.X} {tile.Y}");
                score++;
            }
        }
    }
}
