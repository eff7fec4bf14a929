using System.Linq;
using Xunit;

namespace Tests
{
    public class TilesTests
    {
        [Fact]
        public void OpeningShowsTheSongHidesTheLoadingPanelAfterTwoSecondsAndLaysOutBlocks()
        {
            using var s = new Session("tiles", song: 3);
            Assert.Contains("text SongNameText: 4.Rain on Glass", s.Opening);
            Assert.Contains("ad interstitial requested", s.Opening);
            Assert.DoesNotContain("hidden LoadingPanel", s.Do("wait 1.9"));
            Assert.Contains("hidden LoadingPanel", s.Do("wait 0.15"));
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
            var printed = s.Do($"tap {first.X} {first.Y}");
            Assert.Contains("sound #d2", printed);
            Assert.Contains("text ScoreText: 1", printed);
            Assert.Contains("sound #a2", Player.PlayNext(s));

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
            var white = s.Look().OrderBy(t => t.Y).First(t => t.Name == "White");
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
            Assert.DoesNotContain("ScoreText", s.Do($"tap {white.X} {white.Y + 320}"));
        }

        [Fact]
        public void UntappedBlackTilePassingTheBottomEndsTheRunAndTheCameraPansBackToIt()
        {
            using var s = new Session("tiles");
            s.Do("wait 2.1");
            Player.PlayNext(s);
            var missed = Player.LowestBlack(s);
            var printed = s.Do("wait 4");
            Assert.Contains("shown GameOverPanel", printed);
            Assert.DoesNotContain("leaderboard", printed);
            var panned = s.Look().Where(t => t.Name == missed.Name && t.X == missed.X && t.Untapped).OrderBy(t => t.Y).First();
            Assert.InRange(panned.Y, 620, 660);
        }
    }
}
