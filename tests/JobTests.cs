/*
 * One short test for each thing the game does, played through the scenes that the example builds.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    [Fact]
    public void FirstStartSeedsTheSavedOptionsAndTheMenuShowsTheMoney()
    {
        // With no saved values the game starts only once, so the menu shows what a first start
        // seeds.
        using var p = new Player();
        Assert.Equal(300, p.Int("moneySum"));
        Assert.Equal(1, p.Int("levelNum"));
        // Levels builds one character for each of the 150 levels: 25, 50 and so on up to 150 are
        // seeded '1', and every other level '0'.
        Assert.Equal(Player.Levels(level => level % 25 == 0 ? '1' : '0'), p.Stars);
        // Counter joins the enabled digits highest first, so 300 coins read back as the text 300.
        Assert.Equal("300", p.Counter("DrawWindowMoney"));
    }

    [Fact]
    public void PlayOpensTheFirstOpenLevel()
    {
        using var p = new Player();
        p.Tap("button_play");
        Assert.Equal("1", p.Counter("DrawWindowLevel"));
        Assert.All(new[] { "sun1", "sun2", "sun3", "sun4", "key_open_letter", "key_delete_letter", "award_5", "progress_gold" },
            name => Assert.True(p.Shows(name), name));
        Assert.Equal(new[] { "letter_blank", "letter_blank", "letter_blank" }, p.Word);
        // Keys are read in screen order, and the length test leaves out longer picture names such
        // as the hint keys. Twelve letter keys show, with the word's three letters first.
        Assert.Equal("SUNQWERTYIOP", string.Concat(Engine.screen.Where(d => d.obj == "Key(Clone)" && d.texture.Length == 1).Select(d => d.texture)));
    }

    [Fact]
    public void AKeyFillsTheNextSlotAFilledSlotGivesItBackAndAWrongWordShowsRed()
    {
        using var p = new Player();
        p.Tap("button_play");
        p.Tap("S");
        Assert.Equal(new[] { "word1_S", "letter_blank", "letter_blank" }, p.Word);
        // A typed letter's key leaves the keyboard until its slot is tapped again.
        Assert.False(p.Shows("S"));
        p.Tap("word1_S");
        Assert.True(p.Shows("S"));
        Assert.Equal(new[] { "letter_blank", "letter_blank", "letter_blank" }, p.Word);
        // NUS has the right letters in the wrong order, so each of the three slots gets a red
        // frame.
        p.Type("NUS");
        Assert.Equal(3, p.Count("frame_red"));
        Assert.Contains("sound: wrong_word", p.Printed);
    }

    [Fact]
    public void TheRightWordWinsCoinsAndStarsAndNextLoadsTheNextLevel()
    {
        using var p = new Player();
        p.Tap("button_play");
        p.Type("SUN");
        p.Wait(5);
        Assert.All(new[] { "label_right", "label_coins", "label_bonus", "coins_plus5", "medal_gold" }, name => Assert.True(p.Shows(name), name));
        // The gold bonus is worth 10 coins (300 + 10 = 310). Level 1 is saved with five stars and
        // levelNum moves on to 2.
        Assert.Equal(310, p.Int("moneySum"));
        Assert.Equal('5', p.Stars[0]);
        Assert.Equal(2, p.Int("levelNum"));
        Assert.Contains("interstitial ad shown", p.Printed);
        p.Tap("button_next_level");
        Assert.True(p.Shows("tree1"));
        Assert.Equal("2", p.Counter("DrawWindowLevel"));
        p.Type("TREE");
        p.Wait(5);
        p.Tap("ButtonExit");
        Assert.True(p.Shows("button_play"));
        // Index 2 is level 3, which stays unplayed after levels 1 and 2 are won.
        Assert.Equal('0', p.Stars[2]);
    }

    [Fact]
    public void TheBonusGoesFromGoldToSilverToBronzeToNoneAndThenOffersTheSkip()
    {
        using var p = new Player();
        p.Tap("button_play");
        // Waits add up. At 24 seconds in, the bonus has dropped to three stars.
        p.Wait(24);
        Assert.True(p.Shows("award_3"));
        // At 26 seconds the bonus is down to one star on the bronze bar.
        p.Wait(2);
        Assert.True(p.Shows("award_1") && p.Shows("progress_bronze"));
        // At 86 seconds the bonus is gone and the end sound has played, but no skip is offered
        // yet.
        p.Wait(60);
        Assert.False(p.Shows("award_1") || p.Shows("progress_bronze") || p.Shows("button_skip"));
        Assert.Contains("sound: end_time", p.Printed);
        // Five seconds later, at 91 seconds, the skip button appears.
        p.Wait(5);
        Assert.True(p.Shows("button_skip"));
    }

    [Fact]
    public void OpenALetterForNinetyCoins()
    {
        using var p = new Player();
        p.Tap("button_play");
        p.Tap("key_open_letter");
        p.Tap("button_yes");
        // Opening a letter costs 90 coins: 300 - 90 = 210.
        Assert.Equal(210, p.Int("moneySum"));
        // Opened letters are drawn as word2_ pictures and typed ones as word1_; exactly one slot
        // is opened.
        string opened = Assert.Single(p.Word, slot => slot.StartsWith("word2_"));
        // Substring(6) strips word2_ to leave the letter, whose key has left the keyboard.
        Assert.False(p.Shows(opened.Substring(6)));
        // Tapping an opened slot does not give its letter back, unlike a typed one.
        p.Tap(opened);
        Assert.Contains(opened, p.Word);
    }

    [Fact]
    public void RemoveALetterThatIsNotInTheWordForThirtyCoins()
    {
        using var p = new Player();
        p.Tap("button_play");
        p.Tap("key_delete_letter");
        p.Tap("button_yes");
        // A removal costs 30 coins (300 - 30 = 270) and takes one of the twelve keys, but none of
        // S, U or N.
        Assert.Equal(270, p.Int("moneySum"));
        Assert.Equal(11, Engine.screen.Count(d => d.obj == "Key(Clone)" && d.texture.Length == 1));
        Assert.True(p.Shows("S") && p.Shows("U") && p.Shows("N"));
    }

    [Fact]
    public void SkipALevelSavesItAsSixAndLoadsTheNext()
    {
        // Level 1 is seeded as skipped ('6'), so there is no bonus to run out and the skip button
        // is offered after five seconds.
        using var p = new Player(("achievementsStr", Player.Levels(level => level == 1 ? '6' : '0')));
        p.Tap("button_play");
        p.Wait(5);
        p.Tap("button_skip");
        p.Tap("button_yes");
        Assert.Equal('6', p.Stars[0]);
        // Skipping saves '6' for level 1 and goes straight to level 2, shown by the tree picture.
        Assert.Equal(2, p.Int("levelNum"));
        Assert.True(p.Shows("tree1"));
    }

    [Fact]
    public void LeavingALevelSavesItAsSixShowsAnAdAndReturnsToTheMenu()
    {
        using var p = new Player();
        p.Tap("button_play");
        p.Tap("button_home");
        // Leaving mid-level also saves '6', the same mark a skip leaves.
        Assert.Equal('6', p.Stars[0]);
        Assert.Contains("interstitial ad shown", p.Printed);
        Assert.True(p.Shows("button_play"));
    }

    [Fact]
    public void Level25OpensWhenEveryLevelBeforeItHasStarsAndAsksForARating()
    {
        // Levels 2 to 24 have three stars and level 25 is blocked ('1'). Level 1 and every level
        // after 25 are unplayed.
        using var p = new Player(("achievementsStr", Player.Levels(level => level == 1 || level > 25 ? '0' : level == 25 ? '1' : '3')));
        p.Tap("button_play");
        p.Type("SUN");
        p.Wait(5);
        // Winning level 1 finishes every level before 25, so level 25 opens ('0') and
        // blockedLevels counts one block passed.
        Assert.Equal('0', p.Stars[24]);
        Assert.Equal(1, p.Int("blockedLevels"));
        // Next passes over the finished levels 2 to 24 and lands on level 25, the star picture.
        p.Tap("button_next_level");
        Assert.True(p.Shows("star1"));
        p.Type("STAR");
        p.Wait(5);
        Assert.True(p.Shows("dialog_AppRate"));
    }

    [Fact]
    public void TheLevelMapShowsFortyStarsAPageAndAStarOpensItsLevel()
    {
        using var p = new Player();
        p.Tap("button_levels");
        // The map shows forty stars a page, so 150 levels make three full pages and a fourth page
        // of 30.
        Assert.Equal(40, Engine.screen.Count(d => d.obj == "Star(Clone)"));
        // Of the first 40 levels only level 25 is seeded blocked, so exactly one star_1 shows.
        Assert.Equal(1, p.Count("star_1"));
        p.Tap("button_prev");
        // Going back from the first page wraps round to the last page.
        Assert.Equal(4, p.Int("levelPage"));
        Assert.Equal(30, Engine.screen.Count(d => d.obj == "Star(Clone)"));
        p.Tap("button_next");
        // The first star_0 on screen is level 1, which opens with its sound.
        p.Tap("star_0");
        Assert.Contains("sound: level_open", p.Printed);
        Assert.True(p.Shows("sun1"));
    }

    [Fact]
    public void TheMuteButtonSavesItselfAndSilencesTheSpeaker()
    {
        using var p = new Player();
        p.Tap("sound_on");
        Assert.Equal(1, p.Int("mute"));
        Assert.True(p.Shows("sound_off"));
        // Only what is printed after the mute is checked.
        int printed = p.Printed.Length;
        p.Tap("button_rate");
        Assert.DoesNotContain("sound:", p.Printed.Substring(printed));
    }

    [Fact]
    public void ADayAwayBringsTheGiftThatGivesCoinsAndStartsTheTimer()
    {
        // A last play two days ago counts as a day away.
        using var p = new Player(("lastPlayDate", DateTime.Now.AddDays(-2).ToString()));
        p.Tap("button_play");
        Assert.True(p.Shows("dialog_Gift"));
        // The bonus timer waits until the gift is taken.
        Assert.False(p.Shows("award_5"));
        p.Tap("button_take");
        // The gift is 90 coins: 300 + 90 = 390.
        Assert.Equal(390, p.Int("moneySum"));
        Assert.True(p.Shows("award_5"));
    }

    [Fact]
    public void ACoinPackIsRefusedByTheStore()
    {
        using var p = new Player();
        p.Tap("button_ads_on");
        p.Tap("coins_450");
        Assert.True(p.Shows("dialog_PurchaseFailed"));
        // GoogleIAB answers unpaid by default, so money and the ad setting stay as they were.
        Assert.Equal(300, p.Int("moneySum"));
        Assert.Equal(0, p.Int("permanentDisableAds"));
    }

    [Fact]
    public void AnInterstitialIsShownWhenDueAndThenNotBeforeTheDelay()
    {
        using var p = new Player();
        p.Tap("button_play");
        p.Tap("button_home");
        // The second leave falls inside the delay after the first interstitial.
        p.Tap("button_play");
        p.Tap("button_home");
        // Split gives one more piece than there are matches, so Skip(1) leaves one piece per
        // interstitial.
        Assert.Single(p.Printed.Split("interstitial ad shown").Skip(1));
        // After 150 seconds the delay has passed, so the next leave shows another interstitial.
        p.Wait(150);
        p.Tap("button_play");
        p.Tap("button_home");
        Assert.Equal(2, p.Printed.Split("interstitial ad shown").Length - 1);
    }

    [Fact]
    public void RateAndAboutOpenTheStorePages()
    {
        using var p = new Player();
        p.Tap("button_rate");
        p.Tap("button_rate_now");
        // The address ends in a line break because OpenURL prints it with WriteLine.
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.four_foto\n", p.Printed);
        Assert.False(p.Shows("dialog_AppRate"));
        p.Tap("button_about");
        p.Tap("button_store_eng");
        p.Tap("button_store_esp");
        Assert.Contains("four_foto_eng", p.Printed);
        Assert.Contains("four_foto_esp", p.Printed);
        p.Tap("button_back");
        Assert.True(p.Shows("button_play"));
    }

    [Fact]
    public void ExitShowsAVideoAdThenQuits()
    {
        using var p = new Player();
        p.Tap("button_exit");
        // The video and the quit come only after a second of play.
        p.Wait(1);
        Assert.Contains("video ad shown", p.Printed);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PauseGivesTexturesBackAndAShownPictureLoadsItsTextureAgain()
    {
        using var p = new Player();
        p.Tap("button_play");
        // Pausing gives back loaded textures, so the result label is no longer among the loaded
        // assets.
        Engine.Pause(true);
        Assert.DoesNotContain(Resources.loaded, asset => asset.name == "label_right");
        Engine.Pause(false);
        p.Type("SUN");
        // Winning draws the label, which loads its texture again.
        Assert.Contains(Resources.loaded, asset => asset.name == "label_right");
        Assert.True(p.Shows("label_right"));
    }

    [Fact]
    public void MoneyIsCappedAtFourDigits()
    {
        using var p = new Player(("moneySum", 9990));
        p.Tap("button_ads_on");
        p.Tap("coins_video");
        // The video reward is 30 coins, and 9990 + 30 = 10020 is capped at 9999.
        Assert.Equal(9999, p.Int("moneySum"));
        Assert.Equal("9999", p.Counter("DrawWindowMoney"));
    }
}
