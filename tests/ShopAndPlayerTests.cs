/*
 * Checks the shop panels, life and note purchases, rewarded videos, store purchases and XP
 * levelling by sending GameManager click commands through a Session and reading each effect from
 * the printed text lines. Each session starts from default saved values unless a prefs JSON
 * overrides them. The sums asserted below show those defaults as 25 lives and 10 music notes.
 */
using Services;
using Xunit;

namespace Tests
{
    public class ShopAndPlayerTests
    {
        [Fact]
        public void ShopPanelOpensWithTheButtonSoundAndHidesAfterTheClose()
        {
            using var s = new Session("tiles");
            // The loading panel hides after two seconds, so every test waits 2.1 seconds before
            // its first click.
            var printed = s.Do("wait 2.1", "click GameManager OpenShopPanel LifeShopPanel");
            Assert.Contains("sound ButtonClick", printed);
            Assert.Contains("shown ShopPanel", printed);
            Assert.Contains("shown LifeShopPanel", printed);
            Assert.Contains("sound ButtonClick", s.Do("click GameManager CloseShopPanel LifeShopPanel"));
            // The panels stay shown for at least 0.3 seconds after the close and are hidden by 0.4
            // seconds.
            Assert.DoesNotContain("hidden", s.Do("wait 0.3"));
            printed = s.Do("wait 0.1");
            Assert.Contains("hidden ShopPanel", printed);
            Assert.Contains("hidden LifeShopPanel", printed);
        }

        [Fact]
        public void LivesAreBoughtWithEnoughNotesOnly()
        {
            using var s = new Session("tiles", prefs: "{\"MusicNotes\":\"300\"}");
            s.Do("wait 2.1");
            // With 300 notes, pack 2 prints nothing at all, so no life or note text changes.
            Assert.DoesNotContain("text", s.Do("click GameManager BuyLife 2"));
            // Pack 1 takes the balance from 300 notes to 50 and the lives from 25 to 30, and both
            // the top bar and the shop panel texts update.
            var printed = s.Do("click GameManager BuyLife 1");
            Assert.Contains("text LifeNumText: 30", printed);
            Assert.Contains("text MusicNotesText: 50", printed);
            Assert.Contains("text LifePanelNumText: 30", printed);
            Assert.Contains("text MusicPanelNumText: 50", printed);
        }

        [Fact]
        public void RewardedVideosAddTwoLivesOrFifteenNotes()
        {
            using var s = new Session("tiles");
            var printed = s.Do("wait 2.1", "click GameManager BuyLife 0");
            Assert.Contains("ad rewarded video watched", printed);
            Assert.Contains("text LifeNumText: 27", printed);
            printed = s.Do("click GameManager BuyMusicNotes 0");
            Assert.Contains("ad rewarded video watched", printed);
            Assert.Contains("text MusicNotesText: 25", printed);
        }

        [Fact]
        public void NotePacksAreCreditedOnlyWhenTheStoreAnswersPaid()
        {
            using var s = new Session("tiles");
            s.Do("wait 2.1");
            for (int pack = 1; pack <= 4; pack++)
            {
                // When the store answers unpaid, the purchase is still reported but no note text
                // is printed.
                var printed = s.Do("click GameManager BuyMusicNotes " + pack);
                Assert.Contains("store purchase Music_Notes_" + pack + " unpaid", printed);
                Assert.DoesNotContain("MusicNotesText", printed);
            }
            // AnswerPaid is static and outlives the session, so the finally block resets it for
            // the tests that run after this one.
            StoreService.AnswerPaid = true;
            try
            {
                // A paid pack 2 adds 500 notes to the default 10.
                Assert.Contains("text MusicNotesText: 510", s.Do("click GameManager BuyMusicNotes 2"));
            }
            finally
            {
                StoreService.AnswerPaid = false;
            }
        }

        [Fact]
        public void XpAddedAtGameOverRaisesTheLevelPastEachTarget()
        {
            // Starting at 298 XP, four played tiles and then a white tap end the run, and the XP
            // added at game over must carry the player to level 3.
            using (var s = new Session("tiles", prefs: "{\"PlayerXP\":\"298\"}"))
            {
                s.Do("wait 2.1");
                for (int i = 0; i < 4; i++) Player.PlayNext(s);
                var white = Player.LowestWhite(s);
                var printed = s.Do($"tap {white.X} {white.Y}", "wait 2.1");
                Assert.Contains("text LevelNumText: 3", printed);
                Assert.Contains("fill XPFillImage: 0.01", printed);
            }
            // The home scene reads the saved level and XP on its own and still shows the default
            // 25 lives.
            using (var home = new Session("home", prefs: "{\"PlayerLevel\":\"3\",\"PlayerXP\":\"150\"}"))
            {
                var shown = home.Do("wait 0.1");
                Assert.Contains("text LevelNumText: 3", shown);
                Assert.Contains("fill XPFillImage: 0.50", shown);
                Assert.Contains("text LifeNumText: 25", shown);
            }
        }
    }
}
