/*
 * The rules, branches and error paths that the game's jobs rest on.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Theory]
    [InlineData(1, 50)]
    [InlineData(2, 75)]
    [InlineData(3, 100)]
    [InlineData(4, 125)]
    [InlineData(5, 150)]
    public void EachBlockedLevelOpensWhenEveryLevelBeforeItHasTwoToFiveStars(int blocked, int level)
    {
        // Level 1 and every level past the blocked one are '0', and the blocked level is '1'. The
        // rest cycle through two to five stars by l % 4: level 2 gets '4', level 3 '5', level 4
        // '2'.
        string stars = Player.Levels(l => l == 1 || l > level ? '0' : l == level ? '1' : (char)('2' + l % 4));
        // Each row pairs a count of blocks already passed with level 25 × (count + 1): 1 gives 50
        // and 5 gives 150.
        using var p = new Player(("achievementsStr", stars), ("blockedLevels", blocked));
        p.Tap("button_play");
        p.Type("SUN");
        p.Wait(5);
        // Winning level 1 finishes every level before the blocked one, so it opens and the count
        // rises by one.
        Assert.Equal('0', p.Stars[level - 1]);
        Assert.Equal(blocked + 1, p.Int("blockedLevels"));
    }

    [Fact]
    public void ASkippedLevelHoldsTheNextBlockedLevelBack()
    {
        // Level 10 is skipped ('6'), the other levels up to 24 have five stars, and level 25 is
        // blocked.
        using var p = new Player(("achievementsStr", Player.Levels(l => l == 1 || l > 25 ? '0' : l == 25 ? '1' : l == 10 ? '6' : '5')));
        p.Tap("button_play");
        p.Type("SUN");
        p.Wait(5);
        // A skipped level keeps level 25 blocked and the count at 0.
        Assert.Equal('1', p.Stars[24]);
        Assert.Equal(0, p.Int("blockedLevels"));
    }

    [Fact]
    public void AfterLevel150TheGameIsCompletedAndTheGameOverScreenShowsOnce()
    {
        // Every level but 1 has five stars and all six blocks are passed, so winning level 1
        // completes the game.
        using var p = new Player(("achievementsStr", Player.Levels(l => l == 1 ? '0' : '5')), ("blockedLevels", 6));
        p.Tap("button_play");
        p.Type("SUN");
        p.Wait(5);
        Assert.Equal(1, p.Int("completed"));
        p.Tap("button_next_level");
        Assert.True(p.Shows("label_game_over"));
        // The game over screen sets showWinnerScreen to 2. After its exit, play shows the
        // completed picture instead of a level.
        Assert.Equal(2, p.Int("showWinnerScreen"));
        p.Tap("GameOverExit");
        p.Tap("button_play");
        Assert.True(p.Shows("game_completed"));
    }

    [Fact]
    public void TheSearchSkipsFinishedLevelsAndWrapsAfter150()
    {
        // Starting at 149, with 149 and 150 already finished, the search wraps round to level 1.
        using var p = new Player(("levelNum", 149), ("achievementsStr", Player.Levels(l => l >= 149 ? '4' : '0')));
        p.Tap("button_play");
        Assert.True(p.Shows("sun1"));
        Assert.Equal(1, p.Int("levelNum"));
    }

    [Fact]
    public void ALevelMissingFromTheLevelFileShowsTheGameOverScreen()
    {
        using var p = new Player(("levelNum", 6));
        p.Tap("button_play");
        // With levelNum 6 the level file gives no level, so play goes straight to the game over
        // screen with its exit.
        Assert.True(p.Shows("label_game_over") && p.Shows("GameOverExit"));
    }

    /// <summary>
    /// Waiting before typing lowers the bonus step. 21.5 seconds gives four stars and 8 coins, 24
    /// gives three and 6, and 86 (bonus gone) gives two and 5.
    /// </summary>
    [Theory]
    [InlineData(21.5f, '4', 308)]
    [InlineData(24, '3', 306)]
    [InlineData(86, '2', 305)]
    public void EachBonusStepSavesItsStarsAndGivesItsCoins(float wait, char stars, int money)
    {
        using var p = new Player();
        p.Tap("button_play");
        p.Wait(wait);
        p.Type("SUN");
        p.Wait(5);
        Assert.Equal(stars, p.Stars[0]);
        Assert.Equal(money, p.Int("moneySum"));
    }

    [Fact]
    public void AReplayedLevelHasNoBonus()
    {
        // Level 1 seeded '6' is replayed with no bonus timer. A win then saves two stars and gives
        // 5 coins.
        using var p = new Player(("achievementsStr", Player.Levels(l => l == 1 ? '6' : '0')));
        p.Tap("button_play");
        Assert.False(p.Shows("award_5") || p.Shows("progress_gold"));
        p.Type("SUN");
        p.Wait(5);
        Assert.Equal('2', p.Stars[0]);
        Assert.Equal(305, p.Int("moneySum"));
    }

    [Fact]
    public void WithoutTheCoinsAHintIsRefusedAndTheShopOffered()
    {
        // 80 coins are fewer than the 90 a letter costs, so nothing is bought and no coins are
        // taken.
        using var p = new Player(("moneySum", 80));
        p.Tap("button_play");
        p.Tap("key_open_letter");
        p.Tap("button_yes");
        Assert.Equal(80, p.Int("moneySum"));
        Assert.DoesNotContain(p.Word, slot => slot.StartsWith("word2_"));
        p.Tap("button_buy");
        Assert.True(p.Shows("dialog_BuyCoins"));
    }

    [Fact]
    public void WhenEveryWrongKeyIsGoneNothingIsLeftToRemove()
    {
        using var p = new Player();
        p.Tap("button_play");
        // Nine removals take the nine keys not in SUN, leaving 12 - 9 = 3 keys. They cost 9 × 30 =
        // 270 coins, leaving 30.
        for (int i = 0; i < 9; i++)
        {
            p.Tap("key_delete_letter");
            p.Tap("button_yes");
        }
        Assert.Equal(new[] { "S", "U", "N" }, Engine.screen.Where(d => d.obj == "Key(Clone)" && d.texture.Length == 1).Select(d => d.texture));
        // With no wrong key left, the tenth removal only shows a dialog and costs nothing.
        p.Tap("key_delete_letter");
        Assert.True(p.Shows("dialog_NothingRemove"));
        Assert.Equal(30, p.Int("moneySum"));
    }

    [Fact]
    public void AFreedSlotTakesTheNextLetterAndTheCursorGoesOnToTheFirstBlank()
    {
        using var p = new Player();
        p.Tap("button_play");
        // Q and W fill slots 1 and 2; tapping W then frees slot 2.
        p.Type("QW");
        p.Tap("word1_W");
        // S takes the freed slot 2, and the cursor moves on to the first blank, slot 3.
        p.Type("S");
        Assert.Equal(new[] { "word1_Q", "word1_S", "letter_blank" }, p.Word);
        p.Type("N");
        Assert.Equal(new[] { "word1_Q", "word1_S", "word1_N" }, p.Word);
        Assert.True(p.Shows("W"));
    }

    [Fact]
    public void AnOpenedLetterTakesItsKeyOrItsTypedCopyAndGivesBackTheKeyItCovers()
    {
        using var p = new Player();
        p.Tap("button_play");
        // N sits in slot 1, where S belongs.
        p.Type("N");
        for (int i = 0; i < 3; i++)
        {
            p.Tap("key_open_letter");
            p.Tap("button_yes");
            foreach (char letter in "SUN")
            {
                // After each opening, every letter of SUN shows exactly once: as a key, a typed
                // slot or an opened slot.
                Assert.Equal(1, p.Count(letter.ToString()) + p.Count("word1_" + letter) + p.Count("word2_" + letter));
            }
        }
        // After three openings every slot holds its right letter as an opened one.
        Assert.Equal(new[] { "word2_S", "word2_U", "word2_N" }, p.Word);
    }

    [Theory]
    [InlineData(-1, "")]
    [InlineData(7, "7")]
    [InlineData(42, "42")]
    [InlineData(127, "127")]
    [InlineData(2048, "2048")]
    public void ACounterDrawsOneDigitAPlaceAndHidesTheRest(int value, string digits)
    {
        using var p = new Player();
        // DrawValue is called directly, and the tenth of a second that follows lets the counter
        // redraw.
        p.Find<DrawNumber>("DrawWindowMoney").DrawValue(value);
        p.Wait(0.1f);
        // -1 draws no digit at all, while 2048 draws four.
        Assert.Equal(digits, p.Counter("DrawWindowMoney"));
        var drawn = Engine.screen.Where(d => d.obj.StartsWith("Digit")).Select(d => d.rect.x).ToList();
        // Each drawn digit has its own x position, so no two digits share a place.
        Assert.Equal(digits.Length, drawn.Distinct().Count());
    }

    [Fact]
    public void AdsDisabledForGoodShowNone()
    {
        using var p = new Player(("permanentDisableAds", 1));
        // With ads disabled for good, the menu shows the ads-off button.
        Assert.True(p.Shows("button_ads_off"));
        p.Tap("button_play");
        p.Tap("button_home");
        Assert.DoesNotContain("interstitial ad shown", p.Printed);
    }

    [Fact]
    public void HintsBoughtPastTheClickCountDisableAdsForADay()
    {
        using var p = new Player(("moneySum", 9999));
        p.Tap("button_play");
        for (int i = 0; i < 3; i++)
        {
            p.Tap("key_delete_letter");
            p.Tap("button_yes");
        }
        // Three bought hints leave countShowAds at 2, turn interstitials off and save the time
        // this happened.
        Assert.Equal(2, p.Int("countShowAds"));
        Assert.False(AdmobAd.Instance().IsAdEnabled());
        Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("lastDisableAdDate"))).TotalMinutes < 1);
        p.Tap("button_home");
        Assert.DoesNotContain("interstitial ad shown", p.Printed);
    }

    [Theory]
    [InlineData(-2, true)]
    [InlineData(0, false)]
    public void DisabledAdsComeBackOnlyADayAfterTheyWereDisabled(int days, bool enabled)
    {
        using var p = new Player(("countShowAds", 2), ("lastDisableAdDate", DateTime.Now.AddDays(days).ToString()));
        // The Player's start enables ads again, so they are disabled here to match the saved
        // count.
        AdmobAd.Instance().DisableAd();
        p.Tap("button_play");
        // Two days after the disable, ads come back and the count resets to 0; on the same day
        // they stay off.
        Assert.Equal(enabled, AdmobAd.Instance().IsAdEnabled());
        Assert.Equal(enabled ? 0 : 2, p.Int("countShowAds"));
    }

    [Fact]
    public void APaidCoinPackAddsCoinsAndDisablesAdsForGood()
    {
        using var p = new Player();
        // Set after the Player is made, because its start resets GoogleIAB.paid to false.
        GoogleIAB.paid = true;
        p.Tap("button_ads_on");
        p.Tap("coins_2250");
        // 300 + 2250 = 2550, and a paid pack also disables ads for good.
        Assert.Equal(2550, p.Int("moneySum"));
        Assert.Equal(1, p.Int("permanentDisableAds"));
        Assert.True(p.Shows("dialog_PurchaseCompleted") && p.Shows("button_ads_off"));
    }

    [Fact]
    public void ARewardedVideoComesFromTheFirstNetworkThatHasOne()
    {
        using var p = new Player();
        // Set after start, which leaves AdColony not ready, so no network has a video.
        UnityAdsHelper.videoReady = false;
        p.Tap("button_ads_on");
        p.Tap("coins_video");
        Assert.True(p.Shows("dialog_VideoNotAvailable"));
        AdColony.videoReady = true;
        // Now AdColony has a video, and watching it gives 30 coins.
        p.Tap("button_ok");
        p.Tap("button_ads_on");
        p.Tap("coins_video");
        Assert.Equal(330, p.Int("moneySum"));
        // AdColony was not configured with this zone, so OfferV4VC reports the video as unrewarded
        // with 0 and no coins are added.
        GameAds.Instance.AdcolonyZoneV4VC = "unknown";
        p.Tap("button_ads_on");
        p.Tap("coins_video");
        Assert.True(p.Shows("dialog_VideoFailed"));
        Assert.Equal(330, p.Int("moneySum"));
    }

    [Fact]
    public void RewardForClickGivesThirtyCoins()
    {
        using var p = new Player();
        p.Tap("button_play");
        // RewardForClick is opened directly; taking it gives 30 coins.
        p.Find<DialogBoxManager>("DialogBoxManager").ShowDialog("RewardForClick");
        p.Wait(1);
        p.Tap("button_take");
        Assert.Equal(330, p.Int("moneySum"));
    }

    [Fact]
    public void ADialogClosedAfterADelayLeavesTheNextDialogShown()
    {
        using var p = new Player();
        var dialogs = p.Find<DialogBoxManager>("DialogBoxManager");
        dialogs.ShowDialog("AppRate");
        // DeactivateDialog(1) closes the open dialog after a delay, and the dialog shown in the
        // meantime must survive it.
        dialogs.DeactivateDialog(1);
        dialogs.ShowDialog("VideoNotAvailable");
        p.Wait(2);
        Assert.False(p.Shows("dialog_AppRate"));
        Assert.True(p.Shows("dialog_VideoNotAvailable"));
    }

    [Fact]
    public void TheLevelMapOpensAReplayedLevelButNotABlockedOrAFinishedOne()
    {
        // Level 1 has five stars, level 2 is skipped and multiples of 25 are blocked; the rest are
        // unplayed.
        using var p = new Player(("achievementsStr", Player.Levels(l => l == 1 ? '5' : l == 2 ? '6' : l % 25 == 0 ? '1' : '0')));
        p.Tap("button_levels");
        // The first star_5 is the finished level 1. It is refused with a sound, and the map stays
        // on screen.
        p.Tap("star_5");
        Assert.Contains("sound: level_blocked", p.Printed);
        Assert.True(p.Shows("star_6"));
        p.Tap("star_1");
        // A star_1 is a blocked level, so a dialog explains instead of opening it.
        Assert.True(p.Shows("dialog_LevelBlocked"));
        p.Tap("button_ok");
        p.Tap("star_6");
        // A star_6 is the skipped level 2, which opens again without the bonus.
        Assert.True(p.Shows("tree1"));
        Assert.False(p.Shows("award_5"));
    }

    [Fact]
    public void OnceTheGameIsCompletedAnyStarOpensItsLevel()
    {
        // With the game completed, even a five-star level opens.
        using var p = new Player(("completed", 1), ("achievementsStr", Player.Levels(l => '5')));
        p.Tap("button_levels");
        p.Tap("star_5");
        Assert.True(p.Shows("sun1"));
    }

    [Fact]
    public void WithoutAReadyVideoExitQuitsAtOnce()
    {
        using var p = new Player();
        // The Player's Dispose puts this back to ready for the next test.
        UnityEngine.Advertisements.Advertisement.videoReady = false;
        p.Tap("button_exit");
        Assert.True(Engine.quit);
        Assert.DoesNotContain("video ad shown", p.Printed);
    }
}
