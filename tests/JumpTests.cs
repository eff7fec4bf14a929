/*
 * Drives a jumping scene through Session commands (waits, taps, clicks, keys) and checks both the
 * printed lines and where the ball and ledges are seen. Ball and Ledges pick objects out of a
 * fresh look by name, with ledges sorted bottom to top. Taps turns the ledges above the ball into
 * screen taps: x 100 for a ledge left of the middle (360 of the 720-pixel width) and x 620
 * otherwise, or the reverse for a wrong side. Each test opens its own Session with using, some
 * with a song index or stored preferences given as JSON.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public class JumpTests
    {
        /// <summary>
        /// Single throws unless exactly one object named Ball is seen.
        /// </summary>
        static Seen Ball(Session s) => s.Look().Single(t => t.Name == "Ball");

        /// <summary>
        /// Sorted by ascending Y, so index 0 is the lowest ledge.
        /// </summary>
        static Seen[] Ledges(Session s) => s.Look().Where(t => t.Name.StartsWith("Ledge")).OrderBy(t => t.Y).ToArray();

        /// <summary>The taps for the next ledges above the resting ball: on their screen side, or
        /// on the other side.</summary>
        static string[] Taps(Session s, int count, bool correct = true)
        {
            var ball = Ball(s);
            // Only ledges strictly above the ball count, nearest first because of the Y order;
            // with correct false a ledge at X 200 gives (true == false) = false and so the
            // right-hand tap "tap 620 600".
            return Ledges(s).Where(l => l.Y > ball.Y).Take(count)
                .Select(l => (l.X < 360) == correct ? "tap 100 600" : "tap 620 600").ToArray();
        }

        [Fact]
        public void OpeningLaysLedgesOneUnitApartWithTheBallOnTheFirstOnTheLeft()
        {
            using var s = new Session("jump");
            s.Do("wait 0.1");
            var ledges = Ledges(s);
            Assert.True(ledges.Length >= 8);
            // Zip pairs each ledge with the next one up, so every neighbouring gap must be exactly
            // 128.
            Assert.All(ledges.Zip(ledges.Skip(1)), pair => Assert.Equal(128, pair.Second.Y - pair.First.Y));
            Assert.True(ledges[0].X < 360);
            var ball = Ball(s);
            Assert.Equal(ledges[0].X, ball.X);
            // The ball rests 40 to 60 above the lowest ledge, straight over it.
            Assert.InRange(ball.Y - ledges[0].Y, 40, 60);
        }

        [Fact]
        public void RightSideTapsJumpScorePlayTheSongAndRecycleTheLedgeLeftBehind()
        {
            using var s = new Session("jump", song: 1);
            s.Do("wait 0.1");
            var start = Ledges(s)[0];
            // With song 1, the first correct tap both scores 1 and plays f2.
            var printed = s.Do(Taps(s, 1));
            Assert.Contains("text ScoreText: 1", printed);
            Assert.Contains("sound f2", printed);
            s.Do("wait 0.5");
            var ledges = Ledges(s);
            Assert.True(ledges[0].Y < start.Y && ledges[0].Alpha < 1, "the ledge left behind sinks and fades");
            Assert.Equal(ledges[1].X, Ball(s).X);
            // The second ledge is now lower than the start ledge plus one gap of 128, so the view
            // has moved up.
            Assert.True(ledges[1].Y < start.Y + 128, "the camera climbs");

            // Two more correct taps bring the score from 1 to 3.
            printed = s.Do(Taps(s, 2)) + s.Do("wait 0.5");
            Assert.Contains("text ScoreText: 3", printed);
            Assert.Contains("sound #g2", printed);
            s.Do("wait 0.7");
            ledges = Ledges(s);
            // The highest ledge below the ball is the one it stands on.
            var under = ledges.Last(l => l.Y < Ball(s).Y);
            Assert.Equal(under.X, Ball(s).X);
            // After the extra 0.7 seconds no faded ledge is left among those seen.
            Assert.All(ledges, l => Assert.Equal(1, l.Alpha));
            // Some ledge stands seven gaps, 7 * 128 = 896, above the one under the ball.
            Assert.Contains(ledges, l => l.Y - under.Y == 7 * 128);
        }

        [Fact]
        public void QuickTapsQueueOneJumpAndOneSpeedRiseEachAndATapPastTheSpawnedLedgesIsIgnored()
        {
            using var s = new Session("jump");
            s.Do("wait 0.1");
            // A snapshot of the spawner's sides: 0 is tapped on the left, anything else on the
            // right, and one more left tap follows past the last spawned ledge.
            var sides = LedgeSpawner.instance.ledgePos.ToArray();
            var printed = s.Do(sides.Select(side => side == 0 ? "tap 100 600" : "tap 620 600").Append("tap 100 600").ToArray());
            printed += s.Do("wait 2");
            // The score equals the number of spawned ledges, so the extra tap neither scores nor
            // plays WrongTap.
            Assert.Contains($"text ScoreText: {sides.Length}", printed);
            Assert.DoesNotContain("WrongTap", printed);
            var camera = UnityEngine.Camera.main.GetComponent<PianoJumpGame.CameraFollow>();
            // Speed starts at 1 and rises 0.04 per jump, e.g. 10 ledges give 1.4; compared to 3
            // decimals.
            Assert.Equal(1 + sides.Length * 0.04f, camera.cameraSpeed, 3);
        }

        [Fact]
        public void WrongSideOrBeingOutrunDropsTheBallAndShowsScoreAndBest()
        {
            using (var s = new Session("jump"))
            {
                s.Do("wait 0.1");
                s.Do(Taps(s, 1));
                s.Do("wait 0.3");
                var before = Ball(s);
                // After one good jump, a wrong-side tap plays WrongTap and within 0.2 seconds the
                // ball is more than 150 lower.
                Assert.Contains("sound WrongTap", s.Do(Taps(s, 1, correct: false)));
                s.Do("wait 0.2");
                Assert.True(Ball(s).Y < before.Y - 150);
                var printed = s.Do("wait 1.9");
                Assert.Contains("hidden GameplayPanel", printed);
                Assert.Contains("shown GameOverPanel", printed);
                Assert.Contains("text GoHighScoreText: 1", printed);
            }
            using (var s = new Session("jump"))
            {
                s.Do("wait 0.1");
                var start = Ball(s);
                // The wrong tap comes in the same command as the right one, before that jump can
                // land.
                s.Do(Taps(s, 1).Concat(Taps(s, 1, correct: false)).Append("wait 0.1").ToArray());
                Assert.True(Ball(s).Y < start.Y, "a wrong tap mid-jump drops the ball from where it is");
            }
            // With a stored best of 7, two jumps and then no input: no WrongTap in the first 3
            // seconds, but it comes in the next 4, and the best shown stays 7 rather than the
            // score of 2.
            using (var s = new Session("jump", prefs: "{\"Highscore\":\"7\"}"))
            {
                s.Do("wait 0.1");
                s.Do(Taps(s, 2));
                Assert.DoesNotContain("WrongTap", s.Do("wait 3"));
                var printed = s.Do("wait 4");
                Assert.Contains("sound WrongTap", printed);
                Assert.Contains("text GoHighScoreText: 7", printed);
                Assert.Contains("shown GameOverPanel", printed);
            }
        }

        [Fact]
        public void GameOverButtonsReloadGoHomeOpenTheAdShareAndShowTheLeaderboard()
        {
            // ReloadLevel reloads scene 2, while HomeButton and the Escape key both load scene 0.
            using (var s = new Session("jump"))
                Assert.Contains("scene 2 Jump", s.Do("click GameManager ReloadLevel"));
            using (var s = new Session("jump"))
                Assert.Contains("scene 0 Home", s.Do("click GameManager HomeButton"));
            using (var s = new Session("jump"))
            {
                Assert.Contains("scene 0 Home", s.Do("key Escape"));
                // Going home by Escape leaves the music number at 99.
                Assert.Equal(99, SoundManager.currentMusicNumber);
            }
            using (var s = new Session("jump", prefs: "{\"AdClickURL\":\"https://ads.example/page\",\"Highscore\":\"5\"}"))
            {
                // The ad click prints the stored AdClickURL; sharing sends an Android SEND intent
                // whose text carries the stored best of 5.
                Assert.Contains("url https://ads.example/page", s.Do("click GameManager ClickOnAd"));
                var printed = s.Do("click GameManager ShareButton");
                Assert.Contains("intent action android.intent.action.SEND", printed);
                Assert.Contains("scored just 5 ", printed);
                Assert.Contains("leaderboard shown", s.Do("click GameManager LeaderboardButtonPressed"));
            }
        }
    }
}
