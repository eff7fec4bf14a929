/*
 * Plays the tiles scene through Session commands and the Player helpers, then checks printed lines
 * and Look snapshots. The random seed fixes the tile layout, so seed 6 makes the second black tile
 * a big tile, seed 4 puts a big tile out of turn in the first rows, and seed 8 lays out a
 * collectible. Most tests wait 2.1 seconds for the loading panel before any input.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public class TilesTests
    {
        [Fact]
        public void OpeningShowsTheSongHidesTheLoadingPanelAfterTwoSecondsAndLaysOutBlocks()
        {
            // Song index 3 is shown numbered as 4 in the song name.
            using var s = new Session("tiles", song: 3);
            Assert.Contains("text SongNameText: 4.Rain on Glass", s.Opening);
            Assert.Contains("ad interstitial requested", s.Opening);
            Assert.DoesNotContain("hidden LoadingPanel", s.Do("wait 1.9"));
            Assert.Contains("hidden LoadingPanel", s.Do("wait 0.15"));
            // Tiles are grouped by Y into rows: four rows of four tiles, each with exactly one
            // black tile.
            var rows = s.Look().GroupBy(t => t.Y).ToList();
            Assert.Equal(4, rows.Count);
            Assert.All(rows, row => Assert.Equal(4, row.Count()));
            Assert.All(rows, row => Assert.Single(row, t => t.Name == "Black"));
        }

        [Fact]
        public void BlackTapsScorePlayTheSongScrollAndSpeedUpOnTheThirteenthTap()
        {
            using var s = new Session("tiles", song: 0);
            s.Do("wait 2.1");
            var first = Player.LowestBlack(s);
            // The first two taps on song 0 play the song's first two notes, and each tap raises
            // the score by one.
            var printed = s.Do($"tap {first.X} {first.Y}");
            Assert.Contains("sound #d2", printed);
            Assert.Contains("text ScoreText: 1", printed);
            Assert.Contains("sound #a2", Player.PlayNext(s));

            // Takes the lowest tile above y 400, waits half a second, then finds the same tile
            // again 0 to 300 lower in the same column; the difference is how far tiles move down
            // in 0.5 seconds.
            int Scroll()
            {
                var before = s.Look().OrderBy(t => t.Y).First(t => t.Y > 400);
                s.Do("wait 0.5");
                return before.Y - s.Look().Single(t => t.X == before.X && t.Name == before.Name && t.Y < before.Y && t.Y > before.Y - 300).Y;
            }
            Assert.InRange(Scroll(), 220, 240);
            for (int taps = 2; taps < 12; taps++) Player.PlayNext(s);
            int slow = Scroll();
            Player.PlayNext(s);
            Assert.True(Scroll() > slow + 8);
            // The best score is stored under the song's name as well as in Preference.HighScore.
            Assert.Equal(13, UnityEngine.PlayerPrefs.GetInt("Morning Steps"));
            Assert.Equal(13, Preference.HighScore);
        }

        [Fact]
        public void WhiteTapEndsTheRunAndTheGameOverPanelShowsScoreAndBestTwoSecondsLater()
        {
            using var s = new Session("tiles");
            s.Do("wait 2.1");
            Player.PlayNext(s);
            Player.PlayNext(s);
            var white = Player.LowestWhite(s);
            // A white tap posts the score to the leaderboard at once, but the game over panel
            // comes only after two seconds.
            var printed = s.Do($"tap {white.X} {white.Y}");
            Assert.Contains("sound WrongTap", printed);
            Assert.Contains("leaderboard score 2", printed);
            Assert.DoesNotContain("GameOverPanel", s.Do("wait 1.9"));
            printed = s.Do("wait 0.15");
            Assert.Contains("shown GameOverPanel", printed);
            Assert.Contains("text GameOverScoreText: 2", printed);
            Assert.Contains("text GameOverBestText: 2", printed);
            Assert.Contains("fill XPFillImage: 0.03", printed);
            Assert.Contains("ad interstitial shown", s.Do("wait 0.5"));
            // Once the run is over, further taps no longer change the score.
            Assert.DoesNotContain("ScoreText", s.Do($"tap {white.X} {white.Y + 320}"));
        }

        [Fact]
        public void UntappedBlackTilePassingTheBottomEndsTheRunAndTheCameraPansBackToIt()
        {
            using var s = new Session("tiles");
            s.Do("wait 2.1");
            Player.PlayNext(s);
            var missed = Player.LowestBlack(s);
            // Four seconds is enough for the missed black tile to scroll past the bottom, and a
            // miss posts nothing to the leaderboard.
            var printed = s.Do("wait 4");
            Assert.Contains("shown GameOverPanel", printed);
            Assert.DoesNotContain("leaderboard", printed);
            // After the pan, the missed tile sits between y 620 and 660.
            var panned = s.Look().Where(t => t.Name == missed.Name && t.X == missed.X && t.Untapped).OrderBy(t => t.Y).First();
            Assert.InRange(panned.Y, 620, 660);
        }

        [Fact]
        public void BigTileHeldInTurnScoresEachSegmentAndTheNextBigTileStaysInTurn()
        {
            using var s = new Session("tiles", seed: 6);
            s.Do("wait 2.1");
            Player.PlayNext(s);
            var big = Player.LowestBlack(s);
            Assert.Equal("BigTile", big.Name);
            // Pressing at the big tile's lower segment scores one point and puts a marker at the
            // press point.
            var printed = s.Do($"press {big.X} {big.Y - 320}");
            Assert.Contains("text ScoreText: 2", printed);
            Assert.Contains("sound", printed);
            var marker = s.Look().Single(t => t.Name == "Marker");
            Assert.Equal((big.X, big.Y - 320), (marker.X, marker.Y));
            // Dragging up to the next segment scores again.
            printed = s.Do($"move {big.X} {big.Y}");
            Assert.Contains("text ScoreText: 3", printed);
            Assert.Contains("sound", printed);
            s.Do("wait 0.3");
            // While it is held, the big tile fades below 0.8 alpha. LowestBlack only picks tiles
            // at alpha 1, so the faded tile is never picked again.
            Assert.True(s.Look().Single(t => t.Name == "BigTile").Alpha < 0.8f);
            // The tile keeps scrolling during the wait, so the top segment is found from its new
            // Y, not from big.Y.
            var top = s.Look().Single(t => t.Name == "BigTile").Y + 320;
            Assert.Contains("text ScoreText: 4", s.Do($"move {big.X} {top}"));
            Assert.DoesNotContain(s.Look(), t => t.Name == "Marker");
            s.Do("release");
            // Pressing the finished tile again after the release scores nothing.
            Assert.DoesNotContain("ScoreText", s.Do($"press {big.X} {top}", "release"));

            int score = 4;
            // Nine plain taps take the score from 4 to 13 before the next big tile is in turn.
            var next = Player.PlayUntilBigTile(s, ref score);
            Assert.Equal(13, score);
            // A big tile in turn scores its first segment even when it is released at once, and it
            // is not taken as a wrong tap.
            printed = s.Do($"press {next.X} {next.Y - 320}", "release");
            Assert.Contains("text ScoreText: 14", printed);
            Assert.DoesNotContain("WrongTap", printed);
        }

        [Fact]
        public void BigTileHeldOutOfTurnEndsTheRun()
        {
            using var s = new Session("tiles", seed: 4);
            s.Do("wait 2.1");
            var big = s.Look().Single(t => t.Name == "BigTile");
            // The big tile is not the lowest black tile, so pressing it first plays the wrong-tap
            // sound, scores nothing and leads to game over.
            var printed = s.Do($"press {big.X} {big.Y}");
            Assert.Contains("sound WrongTap", printed);
            Assert.DoesNotContain("ScoreText", printed);
            Assert.Contains("shown GameOverPanel", s.Do("release", "wait 2.1"));
        }

        [Fact]
        public void CollectibleTileSendsAParticleToTheCounterAndAddsANote()
        {
            using var s = new Session("tiles", seed: 8);
            s.Do("wait 2.1");
            var collectible = s.Look().Single(t => t.Name == "Collectible");
            // Tapping the collectible adds one note to the default 10 and is not a wrong tap.
            var printed = s.Do($"tap {collectible.X} {collectible.Y}");
            Assert.Contains("text MusicNotesText: 11", printed);
            Assert.DoesNotContain("WrongTap", printed);
            var particle = s.Look().Single(t => t.Name == "Particle(Clone)");
            s.Do("wait 0.1");
            // The particle flies left toward the counter, and within a second the counter shows 11
            // and the particle is gone.
            Assert.True(s.Look().Single(t => t.Name == "Particle(Clone)").X < particle.X);
            Assert.Contains("text NotesCounterText: 11", s.Do("wait 1"));
            Assert.DoesNotContain(s.Look(), t => t.Name == "Particle(Clone)");
            // A second tap on the same spot adds no further note.
            Assert.DoesNotContain("MusicNotesText", s.Do($"tap {collectible.X} {collectible.Y}"));
        }

        [Fact]
        public void MusicStatusOneSilencesNotesAndButtons()
        {
            // A saved MusicStatus of 1 removes every sound line, while scoring and panels still
            // work.
            using var s = new Session("tiles", prefs: "{\"MusicStatus\":\"1\"}");
            s.Do("wait 2.1");
            var printed = Player.PlayNext(s) + s.Do("click GameManager OpenShopPanel LifeShopPanel");
            Assert.Contains("text ScoreText: 1", printed);
            Assert.Contains("shown LifeShopPanel", printed);
            Assert.DoesNotContain("sound", printed);
        }

        [Fact]
        public void EscapeAndHomeOpenSceneZeroReloadCostsALifeAndExitQuits()
        {
            // Each case needs a fresh session because a scene change or a quit ends the run.
            using (var s = new Session("tiles"))
                Assert.Contains("scene 0 Home", s.Do("wait 2.1", "key Escape"));
            using (var s = new Session("tiles"))
            {
                var printed = s.Do("wait 2.1", "click GameManager HomeButton");
                Assert.Contains("sound ButtonClick", printed);
                Assert.Contains("shown LoadingPanel", printed);
                Assert.Contains("scene 0 Home", printed);
            }
            using (var s = new Session("tiles"))
            {
                var printed = s.Do("wait 2.1", "click GameManager ReloadButton");
                // Reloading spends one of the 25 default lives and saves the new count.
                Assert.Contains("text LifeNumText: 24", printed);
                Assert.Contains("scene 1 Tiles", printed);
                Assert.Equal(24, Preference.LifeCounter);
            }
            using (var s = new Session("tiles"))
            {
                Assert.Contains("quit", s.Do("wait 2.1", "click GameManager ExitButton"));
                // Once Execute returns false after quitting, Session marks the session as ended.
                Assert.True(s.Ended);
            }
        }

        [Fact]
        public void ShareStartsThePhonesShareIntentWithTheBestScore()
        {
            using var s = new Session("tiles");
            s.Do("wait 2.1");
            Player.PlayNext(s);
            Player.PlayNext(s);
            var white = Player.LowestWhite(s);
            s.Do($"tap {white.X} {white.Y}", "wait 2.1");
            var printed = s.Do("click GameManager ShareButton");
            Assert.Contains("intent action android.intent.action.SEND", printed);
            // The share text carries the score of 2 reached in this run.
            Assert.Contains("scored just 2 ", printed);
        }

        [Fact]
        public void OldBlocksAreRecycledOnTopAndPlayGoesOnPastTheFirstBatch()
        {
            using var s = new Session("tiles");
            s.Do("wait 2.1");
            var printed = "";
            // Plays until the score reaches 460 and fails on any game over, so the run can only
            // get that far if used blocks keep coming back at the top.
            while (!printed.Contains("text ScoreText: 460"))
            {
                printed = Player.PlayNext(s);
                Assert.DoesNotContain("GameOver", printed);
            }
        }
    }
}
