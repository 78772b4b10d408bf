/*
 * Drives the Menu scene through Play's command runner and checks disclaimer consent, screen
 * navigation and the Android back key, audio sliders, cash rewards, character picking and buying,
 * level unlocks, loading and ads. Commands are text lines passed to Program.Execute, and their
 * printed output, captured by Run, is how the stubbed OpenURL, Quit and ad messages are observed.
 * Several tests call Load twice, and the second scene keeps the prefs and statics left by the
 * first, since only Play's constructor resets them. Cash and unlock counts are read from
 * PlayerPrefs, which start empty in each test.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void DisclaimerShowsUntilAnsweredAndPassesConsent()
    {
        Load("Menu");
        GameObject panel = Get<DisclaimerHandler>("disclaimer").disclaimer;
        Assert.True(panel.activeSelf);
        Run("send disclaimer OnButton Agree");
        Assert.False(panel.activeSelf);
        // Expected values are boxed as object[], so the stored ints are compared by value: done
        // and yes are 1, and no is 0.
        Assert.Equal(new object[] { 1, 1, 0 }, new[] { "disclaimerdone", "disclaimeryes", "disclaimerno" }.Select(k => Engine.Prefs[k]));
        Assert.True(HeyzapAds.GdprConsent);

        // Prefs persist into this second Load, so disclaimerdone = 1 is expected to keep the panel
        // hidden until Showdisclaimer opens it.
        Load("Menu");
        panel = Get<DisclaimerHandler>("disclaimer").disclaimer;
        Assert.False(panel.activeSelf);
        Run("send disclaimer OnButton Showdisclaimer");
        Assert.True(panel.activeSelf);
        Run("send disclaimer OnButton Notagree");
        Assert.Equal(new object[] { 1, 0, 1 }, new[] { "disclaimerdone", "disclaimeryes", "disclaimerno" }.Select(k => Engine.Prefs[k]));
        Assert.False(HeyzapAds.GdprConsent);
        // OpenURL only prints, so the privacy link is checked in the captured output.
        Assert.Contains("OpenURL http://studio.example/privacy-policy.html", Run("send disclaimer privacypolicy"));
    }

    [Fact]
    public void MainMenuButtonsOpenScreensAndPages()
    {
        Load("Menu");
        // Each tuple holds the opening button, the screen's object name and the closing button;
        // Exit is closed with No before Yes is tried below.
        foreach (var (open, panel, close) in new[] { ("Settings", "settings", "Cross"), ("ControlGuide", "controlGuide", "ControlGuideOK"), ("Exit", "exitScreen", "No") })
        {
            Run("send MenuSceneHandler OnButton " + open);
            Assert.True(Active(panel));
            Run("send MenuSceneHandler OnButton " + close);
            Assert.False(Active(panel));
        }
        // The Application stub prints this line instead of quitting, so Yes can be checked in the
        // output.
        Assert.Contains("Application.Quit", Run("send MenuSceneHandler OnButton Yes"));
        // All five outputs arrive in one string, and counting store-prefixed lines requires one
        // store page per button.
        string pages = Run(new[] { "RateUs", "MoreGames", "Game1", "Game2", "Game3" }.Select(b => "send MenuSceneHandler OnButton " + b).ToArray());
        Assert.Equal(5, pages.Split('\n').Count(l => l.StartsWith("OpenURL https://play.google.com/store/apps/")));
        // At least one of those pages must point at this app's own listing through
        // Application.identifier.
        Assert.Contains("details?id=" + Application.identifier, pages);

        Run("send MenuSceneHandler OnButton Play");
        Assert.True(Active("characterScreen"));
        Assert.False(Active("mainMenu"));
    }

    [Fact]
    public void BackKeyClosesOnlyTheTopmostScreenOnAndroid()
    {
        Load("Menu");
        // Play sets the platform to Android. Play, then Next, opens the level screen, and a single
        // Escape is expected to step back only to the character preview, not further.
        Run("send MenuSceneHandler OnButton Play", "send characterScreen OnButton Next", "key Escape", "wait 0.1");
        Assert.False(Active("levelScreen"));
        Assert.True(Active("characterPreview"));
        Run("key Escape", "wait 0.1");
        Assert.False(Active("characterScreen"));
        Assert.True(Active("mainMenu"));
        // With Settings open, Escape must close only Settings, and the exit screen opens only on a
        // later Escape from the bare main menu.
        Run("send MenuSceneHandler OnButton Settings", "key Escape", "wait 0.1");
        Assert.False(Active("settings"));
        Assert.False(Active("exitScreen"));
        Run("key Escape", "wait 0.1");
        Assert.True(Active("exitScreen"));

        // Off Android the back key is expected to be ignored: once No closes the exit screen,
        // Escape must not reopen it.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Run("send MenuSceneHandler OnButton No", "key Escape", "wait 0.1");
        Assert.False(Active("exitScreen"));
    }

    [Fact]
    public void AudioSlidersSetVolumesWithMusicCappedAtVolume()
    {
        Load("Menu");
        Run("set volumeSlider.Slider.value 0.5", "set musicSlider.Slider.value 0.8", "wait 0.1");
        Assert.Equal(0.5f, StaticClass.volume);
        Assert.Equal(0.8f, StaticClass.music);
        // Slider values are stored raw, but MainCamera's source plays min(music, volume): 0.8
        // against 0.5 gives 0.5, then 0.3 gives 0.3, while the other two sources follow volume
        // alone.
        Assert.Equal(0.5f, Get<AudioSource>("MenuSceneHandler").volume);
        Assert.Equal(0.5f, Get<AudioSource>("characterScreen").volume);
        Assert.Equal(0.5f, Get<AudioSource>("MainCamera").volume);
        Run("set musicSlider.Slider.value 0.3", "wait 0.1");
        Assert.Equal(0.3f, Get<AudioSource>("MainCamera").volume);
        Run("send MenuSceneHandler OnButton Reset", "wait 0.1");
        Assert.Equal(1f, StaticClass.volume);
        Assert.Equal(1f, StaticClass.music);

        // Reset puts volume back at 1, so a volume cap would not change the 0.2 set on this
        // separate slider.
        Run("set Volume.Slider.value 0.2", "wait 0.1");
        Assert.Equal(0.2f, Get<AudioSource>("music").volume);
    }

    [Fact]
    public void OnlyACompletedRewardVideoPaysHundred()
    {
        Load("Menu");
        // Cash starts at 0 because prefs are cleared, so an exact 100 after the complete result
        // means one payment and nothing for the incomplete result.
        Run("send MenuSceneHandler RewardVideoFunction", "ad incentivized_result_incomplete");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentCash"));
        Run("ad incentivized_result_complete");
        Assert.Equal(100, PlayerPrefs.GetInt("CurrentCash"));
        Assert.DoesNotContain("video shown", Run("send MenuSceneHandler RewardVideoFunction"));
    }

    [Fact]
    public void CharacterPickerCyclesStoresTheChoiceAndStartsOverOnReopen()
    {
        PlayerPrefs.SetInt("CurrentCash", 250);
        Load("Menu");
        Run("send MenuSceneHandler OnButton Play", "wait 0.1");
        // The coin label is expected to show the CurrentCash stored before Load.
        Assert.Equal("250", Get<Text>("coins").text);
        // There are three characters and the picker wraps: Previous from 0 goes to 2, then Next
        // twice goes 2 → 0 → 1.
        Run("send characterScreen OnButton PreviousCharacter");
        Assert.True(Active("characters2"));
        Run("send characterScreen OnButton NextCharacter", "send characterScreen OnButton NextCharacter");
        Assert.Equal(new[] { false, true, false }, new[] { "characters0", "characters1", "characters2" }.Select(Active));

        Run("send characterScreen OnButton Back");
        Assert.True(Active("mainMenu"));
        Assert.False(Active("characterScreen"));
        Run("send MenuSceneHandler OnButton Play");
        // Reopening the screen is expected to start over at character 0 rather than keep the last
        // choice.
        Assert.Equal(new[] { true, false, false }, new[] { "characters0", "characters1", "characters2" }.Select(Active));

        Run("send characterScreen OnButton NextCharacter", "send characterScreen OnButton NextCharacter", "send characterScreen OnButton Next");
        // Two Nexts from 0 select character 2, and Next stores it 1-based as 3.
        Assert.Equal(3, StaticClass.characterIndex);
        Assert.True(Active("levelScreen"));
        Assert.False(Active("characterPreview"));
    }

    [Fact]
    public void BuyingCharactersTakesCashAndRaisesTheUnlocks()
    {
        PlayerPrefs.SetInt("CurrentCash", 600);
        Load("Menu");
        Run("send MenuSceneHandler OnButton Play", "send characterScreen OnBuy 1");
        // 600 - 100 = 500 is spent on id 1, and the unlock count becomes 2, one above the id
        // bought.
        Assert.Equal(100, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal(2, PlayerPrefs.GetInt("CharactersUnlocked"));
        Assert.Equal(new[] { false, false, true }, new[] { 0, 1, 2 }.Select(i => Find("characterProperties" + i).transform.GetChild(0).gameObject.activeSelf));

        // Cash is changed mid-scene through PlayerPrefs, and the purchases that follow are
        // expected to see the new value.
        PlayerPrefs.SetInt("CurrentCash", 1700);
        Run("send characterScreen OnBuy 2", "send characterScreen OnBuy 1");
        // 1700 - 200 = 1500 is spent across the two purchases, and the unlock count ends at 3.
        Assert.Equal(200, PlayerPrefs.GetInt("CurrentCash"));
        Assert.Equal(3, PlayerPrefs.GetInt("CharactersUnlocked"));
        Assert.False(Find("characterProperties2").transform.GetChild(2).gameObject.activeSelf);
    }

    [Fact]
    public void TooLittleCashOrAnUnknownIdShowsTheLowCashPanelForTwoSeconds()
    {
        PlayerPrefs.SetInt("CurrentCash", 900);
        Load("Menu");
        // 900 is not enough for id 2, so the low-cash panel opens.
        Run("send MenuSceneHandler OnButton Play", "send characterScreen OnBuy 2", "wait 0.1");
        Assert.True(Active("lowCoins"));
        Run("wait 2");
        // The panel opened 0.1 s into the scene and is gone after 2.1 s in all, so it lasts about
        // 2 s.
        Assert.False(Active("lowCoins"));
        Run("send characterScreen OnBuy 5");
        Assert.True(Active("lowCoins"));
        // Neither the refused purchase nor the unknown id 5 changes the 900 in CurrentCash.
        Assert.Equal(900, PlayerPrefs.GetInt("CurrentCash"));
    }

    [Fact]
    public void LevelScreenShowsUnlockedLevelsAndStartsLoading()
    {
        PlayerPrefs.SetInt("LevelsUnlocked", 3);
        Load("Menu");
        Run("send MenuSceneHandler OnButton Play", "send characterScreen OnButton Next");
        // The levelsN objects are 0-based, so with 3 levels unlocked, the change in child 1 falls
        // between levels2 (level 3) and levels3 (level 4).
        Assert.False(Find("levels2").transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Find("levels3").transform.GetChild(1).gameObject.activeSelf);
        Run("send MenuSceneHandler OnButton LevelBack");
        Assert.False(Active("levelScreen"));
        Assert.True(Active("characterPreview"));
        Run("send characterScreen OnButton Next", "send MenuSceneHandler OnButton LevelNext");
        Assert.False(Active("levelScreen"));
        Assert.True(Active("loading"));
        Run("send MenuSceneHandler OnLevelButton 4");
        // The level button stores its number directly, so button 4 gives levelIndex 4 with no
        // offset.
        Assert.Equal(4, StaticClass.levelIndex);
    }

    [Fact]
    public void CompletedVideoUnlocksToggledLevelsAndCheckHidesSavedOnes()
    {
        Load("Menu");
        Run("send MenuSceneHandler OnButton Play", "send characterScreen OnButton Next", "send levelScreen Open");
        Run("set Lock2.Toggle.isOn true", "send levelScreen ShowExcitation");
        Assert.False(Active("tip"));
        Assert.True(Active("Lock2"));
        Run("send ADManager onVideoComplete 0");
        Assert.False(Active("Lock2"));
        // Lock2 is saved under key Level3, one above its index, and a lock left untoggled is
        // expected to save NO, as Level1 shows.
        Assert.Equal("YES", PlayerPrefs.GetString("Level3"));
        Assert.Equal("NO", PlayerPrefs.GetString("Level1"));

        // Prefs survive this Load, so Check is expected to hide Lock2 from its saved YES while
        // Lock1 stays shown.
        Load("Menu");
        Run("send MenuSceneHandler OnButton Play", "send characterScreen OnButton Next", "send levelScreen Check");
        Assert.False(Active("Lock2"));
        Assert.True(Active("Lock1"));
    }

    [Fact]
    public void LoadingWaitsThreeSecondsThenOpensTheCutSceneForLevelOneOnly()
    {
        Load("Menu");
        Run("send MenuSceneHandler OnLevelButton 1", "wait 2.9");
        Assert.True(Exists("MenuSceneHandler"));
        // Load's own wait came before the button press, so loading is still running at 2.9 s and
        // finished by 3.2 s.
        Run("wait 0.3");
        Assert.True(Exists("DoorAnimStart"));

        Load("Menu");
        // Level 2 skips the cut scene and is expected to go straight to the Game scene.
        Run("send MenuSceneHandler OnLevelButton 2", "wait 3.2");
        Assert.True(Exists("LevelMasterHandler"));
    }

    [Fact]
    public void AdsShowOnlyOnAndroidAndInterstitialsAfterTheirDelay()
    {
        // Play's constructor sets Android, so Linux has to be set explicitly for the first Load.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Assert.DoesNotContain("Heyzap", Load("Menu"));
        Application.platform = RuntimePlatform.Android;
        string start = Load("Menu");
        Assert.Contains("Heyzap: banner shown at the top", start);
        Assert.Contains("Heyzap: interstitial ad shown", start);
        // The interstitial scheduled by opening MenuVolume is expected to print between 0.9 and
        // 1.1 s later.
        Assert.DoesNotContain("interstitial", Run("send MenuVolume Open", "wait 0.9"));
        Assert.Contains("interstitial", Run("wait 0.2"));
    }

    [Fact]
    public void AdObjectsHideWhenGgtypeIsZero()
    {
        Load("Menu");
        Assert.True(Active("ADGGType"));
        // ggtype is set before ADGGType is switched off and on, and the object is expected to end
        // inactive even though it was just activated.
        Run("set ADManager.ADManager.ggtype 0", "set ADGGType.active false", "set ADGGType.active true", "wait 0.1");
        Assert.False(Active("ADGGType"));
    }
}
