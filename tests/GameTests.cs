// One test per feature of the game, each driving a fresh level scene with the lines a player types at the start.
using System.Linq;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Runs each line and fails the test naming any line Run can't read; returns the level for
    /// chaining.
    /// </summary>
    static Level Play(Level level, params string[] lines)
    {
        foreach (var line in lines) Assert.True(level.Run(line), line);
        return level;
    }

    static bool Shown(Level level, string name) => level.objects[name].activeSelf;

    /// <summary>
    /// Objects the tests expect hidden while passengers load and shown again afterwards.
    /// </summary>
    static readonly string[] ui = { "MainCamera", "downBar", "timer", "pauseBtn", "slider", "leftBar" };

    [Fact]
    public void CameraFollowsTheTaggedCameraAndFindsItAgainOnceDestroyed()
    {
        // "wait 0.1" is 5 frames. The test destroys cam0 and moves its tag to cam1, then expects
        // the finder to track the new cam0.
        var level = Play(new Level(1), "wait 0.1");
        var finder = level.objects["MainCamera"].transform;
        Assert.Equal(level.objects["cam0"].transform.position, finder.position);
        Object.Destroy(level.objects["cam0"]);
        level.objects["cam1"].tag = "cam0";
        Play(level, "wait 0.1");
        Assert.Equal(level.objects["cam1"].transform.position, finder.position);
    }

    [Fact]
    public void CameraSwitchCyclesTheThreeTags()
    {
        var level = new Level(1);
        var finder = level.objects["MainCamera"].GetComponent<CameraPositionFinder>();
        foreach (var tag in new[] { "cam0", "cam1", "cam2", "cam0" })
        {
            // One tap and one 0.02 s frame per step; the fourth tap is expected to wrap back to
            // cam0.
            Play(level, "tap camSwitch switchCam", "wait 0.02");
            Assert.Equal(tag, finder.cam.tag);
        }
    }

    [Fact]
    public void PushMovesTheBodyAlongItsVector()
    {
        var level = new Level(1);
        var man = level.objects["man"].transform;
        var start = man.position.z;
        // 50 frames of pushing along +z, with x expected to stay at 0.
        Play(level, "wait 1");
        Assert.True(man.position.z > start);
        Assert.Equal(0, man.position.x);
    }

    [Fact]
    public void DestinationDistanceShowsTheDistanceAndKeepsItWithoutDestination()
    {
        // Station at 400 minus player at 100 gives "300". With the station destroyed, the label is
        // expected to keep its last value.
        var level = Play(new Level(1), "at 100", "wait 0.04");
        var label = level.objects["distanceLabel"].GetComponent<Text>();
        Assert.Equal("300", label.text);
        Object.Destroy(level.objects["station"]);
        Play(level, "at 50", "wait 0.04");
        Assert.Equal("300", label.text);
    }

    [Fact]
    public void HornSoundsForThreeSeconds()
    {
        // The message name stands as the game spells it. The horn is expected on at 2.9 s and off
        // by 3.1 s.
        var level = Play(new Level(1), "tap player hornn", "wait 2.9");
        var audio = level.player.GetComponent<AudioSource>();
        Assert.True(audio.enabled);
        Play(level, "wait 0.2");
        Assert.False(audio.enabled);
    }

    [Fact]
    public void InstantBrakeHoldsTheTrainUntilReset()
    {
        // Braking is expected to zero both the train's velocity and the controller's Speed, and
        // the reset to restore 10.
        var level = Play(new Level(1), "speed 10", "tap player instantB", "wait 0.1");
        Assert.Equal(0, level.train.velocityy);
        Assert.Equal(0, level.player.GetComponent<SplineController>().Speed);
        Play(level, "tap player intantBreset", "wait 0.1");
        Assert.Equal(10, level.train.velocityy);
    }

    [Fact]
    public void ObjectHidesOnlyInItsLevel()
    {
        Assert.False(Shown(new Level(2), "hideMe"));
        Assert.True(Shown(new Level(1), "hideMe"));
    }

    [Fact]
    public void LevelFailStopsTheTrainAndFailsThreeSecondsLater()
    {
        // A man entering the fail zone isn't expected to stop the train; the player entering does.
        // The sign shows at once and the panel near 3 s. The "hit" path is expected to end the
        // same way.
        var level = Play(new Level(1), "speed 10", "enter fail man", "wait 0.1");
        Assert.Equal(10, level.train.velocityy);
        Assert.False(Shown(level, "failSign"));
        Play(level, "enter fail", "wait 2.9");
        Assert.Equal(0, level.train.velocityy);
        Assert.True(Shown(level, "failSign"));
        Assert.False(Shown(level, "failedPanel"));
        Play(level, "wait 0.2");
        Assert.True(Shown(level, "failedPanel"));

        level = Play(new Level(1), "speed 10", "hit fail", "wait 3.1");
        Assert.Equal(0, level.train.velocityy);
        Assert.True(Shown(level, "failSign"));
        Assert.True(Shown(level, "failedPanel"));
    }

    [Fact]
    public void PassengerViewHidesCameraAndUiForFiveSeconds()
    {
        // The train stands, since speed is 0, so entering the station is expected to load
        // passengers at once and then restore the UI after 5 s.
        var level = Play(new Level(1), "enter station", "wait 0.1");
        Assert.NotNull(Object.FindObjectOfType<loadingPassangers>());
        Assert.All(ui, name => Assert.False(Shown(level, name)));
        Play(level, "wait 5");
        Assert.Null(Object.FindObjectOfType<loadingPassangers>());
        Assert.All(ui, name => Assert.True(Shown(level, name)));
    }

    [Fact]
    public void LevelCompletesOnlyOnceTheTrainStandsInTheStation()
    {
        // At speed 10 the station entry loads no one. After braking, the stay messages from "wait"
        // are expected to start loading exactly once, and completion raises the level from 1 to 2.
        var level = Play(new Level(1), "speed 10", "wait 0.1", "enter station", "wait 1");
        Assert.Null(Object.FindObjectOfType<loadingPassangers>());
        Play(level, "tap player instantB", "wait 1");
        Assert.Single(Object.FindObjectsOfType<loadingPassangers>());
        Assert.False(Shown(level, "completePanel"));
        Play(level, "wait 2.5");
        Assert.True(Shown(level, "completePanel"));
        Assert.Equal(2, PlayerPositionManager.currentLevel);
    }

    [Fact]
    public void DoorDestroysOnlyMen()
    {
        // The player tests true, so the door spared it; the man is expected to be destroyed.
        var level = Play(new Level(1), "enter door player");
        Assert.True(level.player);
        Play(level, "enter door man");
        Assert.False(level.objects["man"]);
    }

    [Fact]
    public void LevelCrossingRunsItsLightsOnceAndClosesTheBarrier()
    {
        var level = Play(new Level(1), "enter phatak", "wait 0.1");
        var barrier = level.objects["barrier"].GetComponent<Animator>();
        string[] Lights() => new[] { "red", "yellow", "green" }.Where(l => Shown(level, l)).ToArray();
        // Counts only active spawned copies, since the template is inactive.
        int Trains() => Object.FindObjectsOfType<addforceTo>().Count(a => a.gameObject.name == "crossingTrain");
        Assert.True(barrier.GetBool("pathakOpen"));
        Assert.Equal(new[] { "red" }, Lights());
        Assert.Equal(1, Trains());
        // The lights are expected to step red, then yellow after 2 s, then green after 3 more with
        // the barrier closed; a second entry spawns no train.
        Play(level, "wait 2");
        Assert.Equal(new[] { "yellow" }, Lights());
        Play(level, "wait 3");
        Assert.Equal(new[] { "green" }, Lights());
        Assert.False(barrier.GetBool("pathakOpen"));
        Play(level, "enter phatak", "wait 0.1");
        Assert.Equal(1, Trains());
    }

    [Fact]
    public void TrackChangerShowsItsButtonNearbyAndSwitchesOnlyWhenArmed()
    {
        // changer2 sits at z 100, so z 80 is 20 away and the button is shown, while z 50 hides it.
        // Entering before boolSetter arms it keeps track1; once armed, entering switches to
        // branch2.
        var level = Play(new Level(1), "at 80", "wait 0.04");
        var controller = level.player.GetComponent<SplineController>();
        Assert.True(Shown(level, "button2"));
        Assert.Equal("20", level.objects["label2"].GetComponent<Text>().text);
        Play(level, "at 50", "wait 0.04", "enter changer2");
        Assert.False(Shown(level, "button2"));
        Assert.Same(level.objects["track1"].GetComponent<CurvySpline>(), controller.Spline);
        Play(level, "tap changer2 boolSetter");
        Assert.Equal(0, level.objects["button2"].transform.localScale.x);
        Play(level, "enter changer2");
        Assert.Same(level.objects["branch2"].GetComponent<CurvySpline>(), controller.Spline);
    }

    [Fact]
    public void TrackChangerOfTheLevelIsKeptAndArmed()
    {
        // Level 3 is expected to keep changer4 as its changer and remove changer2's component.
        // "change" arms it, and every controller's InitialPosition (5 at build) is expected to
        // drop to 0; level 0 hides levelWise.
        var level = new Level(3);
        var levelWise = level.objects["levelWise"].GetComponent<trackChangerLevelWise>();
        Assert.Same(level.objects["changer4"].GetComponent<trackChanger>(), levelWise.mTrackChanger);
        Assert.Null(level.objects["changer2"].GetComponent<trackChanger>());
        Play(level, "tap levelWise change");
        Assert.True(levelWise.mTrackChanger.change);
        Assert.All(Object.FindObjectsOfType<CurvyController>(), c => Assert.Equal(0, c.InitialPosition));

        Assert.False(Shown(new Level(0), "levelWise"));
    }
}
