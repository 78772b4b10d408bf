/*
 * Drives the CutScene and Game scenes through Play's command runner and checks cut-scene timing,
 * level setup, winning and losing, the clock, the in-game menu, audio and sensitivity sliders,
 * aiming and the orbit camera. Play's constructor runs before each test and resets prefs,
 * platform, time scale, level, volumes, time limit and crnt, so only the values a test sets before
 * Load differ from those defaults. Load switches scene and then runs a 0.1-second wait, so the
 * first assertions after it already see that much elapsed time. A second Load inside one test gets
 * no reset, so any statics that matter are set again first.
 */
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test shares static Engine, PlayerPrefs, Time and StaticClass state, which is why Play
/// turns off xUnit test parallelization for the assembly.
/// </summary>
public class GameTests : Play
{
    [Fact]
    public void CutSceneOpensTheDoorSwapsCamerasThenLoadsTheGame()
    {
        Load("CutScene");
        // Waits add up after Load's 0.1 s: the checks fall at 1.6, 2.6, 4.6 and 5.6 s after the
        // scene change, so the Game scene is expected to arrive between 4.6 and 5.6 s.
        Run("wait 1.5");
        Assert.True(Get<Animator>("drAnim").enabled);
        Assert.True(Active("Maincam"));
        Run("wait 1");
        Assert.False(Active("Maincam"));
        Assert.True(Active("pcam"));
        Assert.True(Get<Animator>("nextrunAnim").GetBool("act"));
        Run("wait 2");
        Assert.False(Exists("LevelMasterHandler"));
        Run("wait 1");
        Assert.True(Exists("LevelMasterHandler"));
    }

    [Fact]
    public void LevelStartsWithItsObjectiveCarColourAndSpawn()
    {
        StaticClass.levelIndex = 3;
        StaticClass.characterIndex = 2;
        Load("Game");
        // Level numbers are 1-based while the statement array and the levelsN objects are 0-based,
        // so level 3 expects objectiveStatements[2] and levels2 as the only active levels object.
        Assert.Equal(Get<LevelMasterHandler>("LevelMasterHandler").objectiveStatements[2], Get<Text>("objectiveStatement").text);
        Assert.Equal(new[] { "levels2" }, Engine.Objects.Where(o => o.name.StartsWith("levels") && o.activeSelf).Select(o => o.name));
        // The objective screen is expected to leave the time scale at 0.001 rather than 0 until
        // ObjectiveOK sets it back to 1.
        Assert.Equal(0.001f, Time.timeScale);
        Assert.Equal(new Vector3(40, 0, 0), Find("Player").transform.position);
        // Color has no Equals override, so this compares all four floats exactly, including alpha
        // at its default of 1.
        Assert.Equal(new Color(0, 1, 0), Get<CarSelection>("CarSelection").carMaterial.color);
        Run("send GameMenuHandler OnButton ObjectiveOK");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("objectiveScreen"));
    }

    [Fact]
    public void ReachingTheTargetWinsOnceWithCashAndTheNextLevel()
    {
        StaticClass.levelIndex = 3;
        PlayerPrefs.SetInt("LevelsUnlocked", 2);
        Load("Game");
        Run("send GameMenuHandler OnButton ObjectiveOK", "set NewBehaviourScript.crnt 5", "wait 0.5");
        Assert.True(Active("levelWin"));
        Assert.Equal("5", Get<Text>("number").text);
        Assert.Equal(100, PlayerPrefs.GetInt("CurrentCash"));
        // Prefs start empty, so a cash total of 100 means one reward was paid, and the unlock
        // count rises from the stored 2 to levelIndex + 1 = 4.
        Assert.Equal(4, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    [Theory]
    [InlineData(3, 6, 6)]
    [InlineData(10, 5, 5)]
    public void WinningNeverLowersTheUnlocksAndTheLastLevelUnlocksNothing(int level, int unlocked, int expected)
    {
        StaticClass.levelIndex = level;
        PlayerPrefs.SetInt("LevelsUnlocked", unlocked);
        Load("Game");
        // crnt is set without pressing ObjectiveOK, so the win must also register while the
        // objective screen is still open.
        Run("set NewBehaviourScript.crnt 20", "wait 0.1");
        Assert.Equal(expected, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    [Fact]
    public void TimeLimitKillsThePlayerAndTheFailPanelFollowsThreeSecondsLater()
    {
        Load("Game");
        // The time limits stay at Play's 0, so this limit applies without any timeleft setting;
        // the player is expected to die between 89.5 and 90.5 s of waiting after ObjectiveOK.
        Run("send GameMenuHandler OnButton ObjectiveOK", "wait 89.5");
        vThirdPersonController player = Get<vThirdPersonController>("Player");
        Assert.Equal(100, player.currentHealth);
        Run("wait 1");
        Assert.Equal(0, player.currentHealth);
        Assert.False(Active("levelfail"));
        // Health reached 0 by 90.5 s but the panel was still hidden then, so it must appear during
        // the next 3 s of waiting.
        Run("wait 3");
        Assert.True(Active("levelfail"));
        Assert.Equal(0.001f, Time.timeScale);
    }

    [Fact]
    public void ClockCountsDownAndStopsTimeAtZero()
    {
        StaticClass.timeleftmins = 1;
        Load("Game");
        Run("send GameMenuHandler OnButton ObjectiveOK", "set TimerHandler.active true", "wait 1.1");
        // 60 s less about 1.1 s shows as 0:59, and seconds are not zero-padded, as the 0:0 below
        // shows.
        Assert.Equal("0:59", Get<Text>("timer").text);

        StaticClass.timeleftmins = 0;
        StaticClass.timeleftsec = 1;
        // This second Load gets no reset from Play's constructor, so both time fields are set
        // explicitly before it: 0 minutes and 1 second.
        Load("Game");
        Run("send GameMenuHandler OnButton ObjectiveOK", "set TimerHandler.active true", "wait 0.9");
        // A 1-second limit is not over after 0.9 s but is over by 1.1 s.
        Assert.False(Active("gameOver"));
        Run("wait 0.2");
        Assert.Equal("0:0", Get<Text>("timer").text);
        Assert.True(Active("gameOver"));
        // Game over is expected to stop time at exactly 0, unlike the 0.001 of the objective,
        // pause and fail screens.
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void InGameMenuPausesAndOpensItsPanels()
    {
        Load("Game");
        Run("send GameMenuHandler OnButton ObjectiveOK", "send GameMenuHandler OnButton Pause");
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(Active("pauseMenu"));
        Run("send GameMenuHandler OnButton Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("pauseMenu"));
        // Each tuple holds the opening button, the panel object's name and the closing button;
        // each panel is closed before the next one opens.
        foreach (var (open, panel, close) in new[] { ("Settings", "settings", "Cross"), ("ControlGuide", "controlGuide", "ControlGuideOK") })
        {
            Run("send GameMenuHandler OnButton " + open);
            Assert.True(Active(panel));
            Run("send GameMenuHandler OnButton " + close);
            Assert.False(Active(panel));
        }
    }

    [Fact]
    public void InGameMusicIsCappedAtTheVolumeAndSensitivityIsTwiceTheSlider()
    {
        StaticClass.volume = 0.5f;
        Load("Game");
        Run("set music.Slider.value 0.8", "set MySensitivity.Slider.value 0.3", "wait 0.1");
        // Music volume is min(slider, volume): 0.8 against the 0.5 volume gives 0.5, while the 0.2
        // below is under the cap and passes unchanged.
        Assert.Equal(0.5f, Get<AudioSource>("GameMenuHandler").volume);
        vThirdPersonCameraState state = Get<vThirdPersonCamera>("MainCamera").CameraStateList.tpCameraStates[0];
        // 0.3 * 2 = 0.6 on both axes, compared to 4 decimal places because float products can
        // differ in the last bits.
        Assert.Equal(0.6f, state.xMouseSensitivity, 4);
        Assert.Equal(0.6f, state.yMouseSensitivity, 4);
        Run("set music.Slider.value 0.2", "wait 0.1");
        Assert.Equal(0.2f, Get<AudioSource>("GameMenuHandler").volume);
    }

    [Fact]
    public void InGameMenuRestartsLeavesAndGoesOnToTheNextLevel()
    {
        StaticClass.levelIndex = 9;
        Load("Game");
        // Restart is expected to clear crnt and reload the same level, so level 9 shows levels8.
        Run("set NewBehaviourScript.crnt 1", "send GameMenuHandler OnButton Restart", "wait 0.1");
        Assert.Equal(0, NewBehaviourScript.crnt);
        Assert.True(Active("levels8"));
        Run("send GameMenuHandler OnButton Next", "wait 0.1");
        // Next from level 9 goes to 10 and levels9, but from level 10 the same button is expected
        // to return to the menu scene.
        Assert.Equal(10, StaticClass.levelIndex);
        Assert.True(Active("levels9"));
        Run("send GameMenuHandler OnButton Next", "wait 0.1");
        Assert.True(Exists("MenuSceneHandler"));

        // This Load keeps levelIndex at 10 from above, since only Play's constructor resets it;
        // the check here covers only MainMenu's clearing of crnt.
        Load("Game");
        Run("set NewBehaviourScript.crnt 2", "send GameMenuHandler OnButton MainMenu", "wait 0.1");
        Assert.Equal(0, NewBehaviourScript.crnt);
        Assert.True(Exists("MenuSceneHandler"));
    }

    [Fact]
    public void AimButtonFlipsAlwaysAim()
    {
        Load("Game");
        Run("send Aim btnAim");
        Assert.True(Get<vShooterManager>("Player").alwaysAiming);
        // Each press negates alwaysAiming, so a second press brings it back to false.
        Run("send Aim btnAim");
        Assert.False(Get<vShooterManager>("Player").alwaysAiming);
    }

    [Fact]
    public void OrbitCameraPullsInAtTheWallClampsPitchAndFollowsThePlayer()
    {
        Load("Game");
        Run("send GameMenuHandler OnButton ObjectiveOK", "wait 1");
        Transform camera = Find("MainCamera").transform;
        // With the wall in place the camera is expected about 1 unit behind the player along -z,
        // and about 2 units behind once the wall is inactive.
        Assert.InRange(camera.position.z, -1.1f, -0.9f);
        Run("set wall.active false", "wait 1");
        Assert.InRange(camera.position.z, -2.05f, -1.95f);
        // Input.GetAxis reads Engine.axes, which keeps each value until it is set again, so both
        // axes go back to 0 to stop the later wait from turning the camera further.
        Run("axis Mouse Y 1", "axis Mouse X 0.5", "wait 1", "axis Mouse Y 0", "axis Mouse X 0");
        // eulerAngles reports 0 to 360, so a pitch of -30 degrees reads as 330; both angles are
        // compared to 1 decimal place.
        Assert.Equal(330, camera.eulerAngles.x, 1);
        Assert.Equal(90, Get<ThirdPersonOrbitCamBasic>("MainCamera").GetH, 1);
        Run("set Player.Transform.position 100,0,0", "wait 1");
        // After the player is moved to x = 100, the camera must follow to within 3 units on x.
        Assert.InRange(camera.position.x, 97, 103);
    }
}
