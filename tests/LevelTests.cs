/*
 * Runs scripted host commands through the Player helpers and checks the printed dumps, each line
 * ending in "\n". Most tests start from Career or Free, which walk the menus to level 1 in career
 * or free mode, then add commands with In. Play returns the show dumps in order, the whole printed
 * output and the log, where each ad appears as "ad shown: …". Last gives a single dump. Timings
 * rest on the host's 0.02 s frames and on timeScale.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Player;

public class LevelTests
{
    /// <summary>
    /// The closing "wait 0.1" runs 5 frames, so the pending LoadLevel is applied and the level's
    /// Awake and Start have run before the next command.
    /// </summary>
    static readonly string[] Career = { Menu, "tap Play", "tap Gamemode", "tap LevelPanel", "tap loadlevel1", "wait 0.1" };
    static readonly string[] Free = { Menu, "tap Play", "tap Gamemode", "tap lvlselectionfree", "tap loadlevel1a", "wait 0.1" };

    static string[] In(string[] level, params string[] commands) => level.Concat(commands).ToArray();

    [Fact]
    public void LevelStartsWithOnlyItsRootTheTimeAndTheCoins()
    {
        var show = Last(Career);
        Assert.Contains("active Level1\n", show);
        Assert.DoesNotContain("active Level2\n", show);
        Assert.Contains("text Hud/Tmr 75\n", show);
        Assert.Contains("text Hud/TotalCoins 0\n", show);
    }

    [Fact]
    public void CareerLevelsOpenInTurnWithTheirTimesAndTheRatePanelOnThreeSixNine()
    {
        // Each level runs the same steps: load it, show, finish, show, dismiss the rate panel, tap
        // Next. Even-numbered dumps are level starts and odd-numbered dumps are completions.
        var commands = Enumerable.Range(1, 10).SelectMany(n => new[] { "tap loadlevel" + n, "wait 0.1", "show",
            "enter Finish", "wait 0.1", "show", "tap no_rate", "tap Next", "wait 0.1" });
        var shows = Play(commands.Prepend("tap LevelPanel").Prepend("tap Gamemode").Prepend("tap Play").Prepend(Menu).ToArray()).shows;
        var times = shows.Where((s, i) => i % 2 == 0).Select(s => Regex.Match(s, @"text Hud/Tmr (\d+)").Groups[1].Value);
        Assert.Equal("75 90 100 100 75 90 80 95 80 100", string.Join(" ", times));
        // The index in the odd-only sequence plus one is the level number, so completions that
        // open the rate panel give 3, 6 and 9.
        var rated = shows.Where((s, i) => i % 2 == 1).Select((s, i) => s.Contains("active RateUs_panel\n") ? i + 1 : 0).Where(n => n > 0);
        Assert.Equal(new[] { 3, 6, 9 }, rated);
        Assert.Contains("active Levelcomplete\n", shows[3]);
        // The twentieth dump follows the tenth completion: ten levels at 200 coins each (as in the
        // finish test) give 2000.
        Assert.Contains("pref EarnCoins 2000\n", shows[19]);
        Assert.Contains("pref levels 10\n", shows[19]);
    }

    [Fact]
    public void CareerTimerRunningOutFailsTheLevel()
    {
        // The level is still running after 66 seconds and has failed one second later. The log
        // holds two interstitial shows by then.
        var (shows, _, log) = Play(In(Career, "wait 66", "show", "wait 1", "show"));
        Assert.DoesNotContain("active GameOver\n", shows[0]);
        Assert.Contains("active GameOver\n", shows[1]);
        Assert.Contains("text GameOver/failedtext Timer is 0\n", shows[1]);
        Assert.Equal(2, Regex.Matches(log, "ad shown: video").Count);
    }

    [Fact]
    public void FreeModeHasNoTimeLimit()
    {
        // Eighty seconds runs past the 75-second timer of career level 1, but no GameOver appears.
        Assert.DoesNotContain("active GameOver\n", Last(In(Free, "wait 80")));
    }

    [Fact]
    public void FinishFreezesTheBusRecordsTheLevelAndCompletes()
    {
        var (shows, output, _) = Play(In(Career, "enter Finish", "show", "show Bus", "wait 0.1", "show"));
        // Every freeze flag except FreezeRotationY is set. The flags enum prints as a comma list
        // through ShowObject.
        Assert.Contains("constraints=FreezePositionX, FreezePositionY, FreezePositionZ, FreezeRotationX, FreezeRotationZ\n", output);
        Assert.DoesNotContain("active Hud\n", shows[0]);
        Assert.Contains("timeScale 0.0001\n", shows[0]);
        Assert.Contains("pref levels 1\n", shows[0]);
        Assert.Contains("pref EarnCoins 200\n", shows[0]);
        Assert.Contains("active Levelcomplete\n", shows[1]);
        // Pressing O also completes the level, and waiting 80 seconds afterwards does not bring up
        // GameOver.
        var keyed = Play(In(Career, "key O", "show", "wait 80", "show")).shows;
        Assert.Contains("active Levelcomplete\n", keyed[0]);
        Assert.DoesNotContain("active GameOver\n", keyed[1]);
    }

    [Fact]
    public void FreeFinishRecordsFreeProgressOnly()
    {
        var show = Last(In(Free, "enter FreeFinish", "wait 0.1"));
        Assert.Contains("pref levelsfree 1\n", show);
        // The trailing space keeps "pref levelsfree 1" from matching, so only the career record
        // must be absent.
        Assert.DoesNotContain("pref levels ", show);
        Assert.Contains("active Levelcomplete\n", show);
        Assert.DoesNotContain("active Hud\n", show);
    }

    [Fact]
    public void ReplayingACompletedLevelPaysNoCoins()
    {
        // Finishing level 1 a second time leaves EarnCoins at the 200 paid for the first finish.
        var show = Last(In(Career, "enter Finish", "wait 0.1", "tap Next", "wait 0.1", "tap loadlevel1", "wait 0.1", "enter Finish", "wait 0.1"));
        Assert.Contains("pref EarnCoins 200\n", show);
    }

    [Fact]
    public void RateUsPanelOpensTheStoreOrReturnsToLevelComplete()
    {
        var (shows, output, _) = Play(In(Career, "enter Finish", "wait 0.1", "tap rate_us", "show", "tap yesrate", "tap no_rate", "show"));
        Assert.Contains("active RateUs_panel\n", shows[0]);
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.gameone\n", output);
        Assert.DoesNotContain("active RateUs_panel\n", shows[1]);
        Assert.Contains("active Levelcomplete\n", shows[1]);
    }

    [Fact]
    public void NextReturnsToTheCareerPanelWithTheNextLevelOpen()
    {
        var show = Last(In(Career, "enter Finish", "wait 0.1", "tap Next", "wait 0.1"));
        Assert.Contains("active LevelsPanne\n", show);
        Assert.DoesNotContain("active MainMenu\n", show);
        // Only career level 2 opens; career level 3 and free level 2 stay locked.
        Assert.DoesNotContain("locked LevelsPanne/loadlevel2\n", show);
        Assert.Contains("locked LevelsPanne/loadlevel3\n", show);
        Assert.Contains("locked levelselectionfree/loadlevel2a\n", show);
        Assert.Contains("timeScale 1\n", show);
    }

    [Fact]
    public void NextFreeLevelReturnsToTheFreePanelWithTheNextFreeLevelOpen()
    {
        var show = Last(In(Free, "enter FreeFinish", "wait 0.1", "tap isNextfreelevel", "wait 0.1"));
        Assert.Contains("active levelselectionfree\n", show);
        Assert.DoesNotContain("locked levelselectionfree/loadlevel2a\n", show);
        Assert.Contains("locked LevelsPanne/loadlevel2\n", show);
    }

    [Fact]
    public void RestartReplaysAtNormalSpeedAndMainmenuShowsAnAd()
    {
        var restart = Last(In(Career, "enter Finish", "wait 0.1", "tap Restart", "wait 0.1"));
        Assert.StartsWith("scene 2\n", restart);
        Assert.Contains("active Hud\n", restart);
        Assert.Contains("timeScale 1\n", restart);
        var (shows, _, log) = Play(In(Career, "tap pause", "tap Mainmenu", "wait 0.1", "show"));
        Assert.StartsWith("scene 1\n", shows[0]);
        Assert.Contains("active MainMenu\n", shows[0]);
        // Pausing and going to the main menu brings the interstitial count to three.
        Assert.Equal(3, Regex.Matches(log, "ad shown: video").Count);
    }

    [Fact]
    public void PauseStopsTimeAndResumeUndoesIt()
    {
        var (shows, _, log) = Play(In(Career, "tap pause", "show", "wait 1", "tap Resume", "show"));
        Assert.Contains("active GamePause\n", shows[0]);
        Assert.DoesNotContain("active Hud\n", shows[0]);
        Assert.Contains("timeScale 1E-05\n", shows[0]);
        Assert.Equal(2, Regex.Matches(log, "ad shown: video").Count);
        Assert.Contains("active Hud\n", shows[1]);
        Assert.DoesNotContain("active GamePause\n", shows[1]);
        Assert.Contains("timeScale 1\n", shows[1]);
        // The timer still reads 75 after "wait 1": 50 frames at a timeScale of 1E-05 advance only
        // 0.0005 game seconds.
        Assert.Contains("text Hud/Tmr 75\n", shows[1]);
    }

    [Fact]
    public void CrashZoneAndWallFailTheLevel()
    {
        // The crash zone fails on a trigger enter and the wall on a collision; both paths are
        // checked alike.
        foreach (var crash in new[] { "enter Crash", "hit Wall" })
        {
            var (shows, _, log) = Play(In(Career, crash, "show"));
            Assert.Contains("active GameOver\n", shows[0]);
            Assert.DoesNotContain("active Hud\n", shows[0]);
            Assert.Contains("timeScale 1E-05\n", shows[0]);
            Assert.Contains("pause True\n", shows[0]);
            Assert.Equal(2, Regex.Matches(log, "ad shown: video").Count);
        }
        // The HUD's Gameover button sets its own fail text and restores timeScale to 1 while audio
        // stays paused.
        var button = Last(In(Career, "tap Gameover"));
        Assert.Contains("text GameOver/failedtext GameOver Called in GamePlay\n", button);
        Assert.Contains("pause True\n", button);
        Assert.Contains("timeScale 1\n", button);
    }

    [Fact]
    public void ZonesIgnoreWhatIsNotTheBus()
    {
        // Door stands in for the Bus as the other party, so none of these zones reacts and the
        // Civilian stays.
        var show = Last(In(Career, "enter Crash Door", "hit Wall Door", "enter Exit Door", "enter Civilian Door", "wait 0.1"));
        Assert.DoesNotContain("active GameOver\n", show);
        Assert.DoesNotContain("active Levelcomplete\n", show);
        Assert.Contains("active Civilian\n", show);
    }

    [Fact]
    public void FuelDrainsWhileDrivingAndRefillsStoppedAtTheStation()
    {
        // Twelve seconds at speed 11 leave 0.90 of the tank. One second stopped at the Station
        // refills it, and leaving at speed 5 leaves EarnCoins at -100.
        var shows = Play(In(Free, "speed 11", "wait 12", "show", "speed 0", "enter Station", "wait 1", "show", "speed 5", "exit Station", "show")).shows;
        Assert.Contains("fill Hud/Fuel 0.90\n", shows[0]);
        Assert.Contains("fill Hud/Fuel 1.00\n", shows[1]);
        Assert.Contains("pref EarnCoins -100\n", shows[2]);
        // Passing through the Station without stopping writes no EarnCoins pref at all.
        Assert.DoesNotContain("EarnCoins", Last(In(Free, "enter Station", "speed 2", "exit Station")));
    }

    [Fact]
    public void EmptyTankFailsTheLevel()
    {
        // At the rate above (0.10 per 12 s) the tank empties after about 120 s, so 121 s fails the
        // level.
        var show = Last(In(Free, "speed 11", "wait 121"));
        Assert.Contains("active GameOver\n", show);
        Assert.DoesNotContain("active Hud\n", show);
    }

    [Fact]
    public void StoppingAtABusStopSwapsRidersAndCameras()
    {
        // At speed 1 all three stops accept the bus. Leaving BusStop1 at speed 5 swaps its view
        // camera back to RccCam.
        var shows = Play(In(Career, "speed 1", "enter BusStop1", "enter BusStop2", "enter BusStop4", "wait 0.1", "show",
            "speed 5", "exit BusStop1", "show")).shows;
        foreach (var shown in new[] { "BusStop1/boy", "BusStop1/Girl", "BusStop1/ViewCam", "BusStop2/brownman_anim_2",
            "BusStop2/blueman_anim", "BusStop4/mother", "BusStop4/daughter_anim", "BusStop4/ViewCam" })
            Assert.Contains($"active {shown}\n", shows[0]);
        foreach (var hidden in new[] { "BusStop1/sit1", "BusStop1/Arrow", "BusStop1/RccCam", "BusStop2/blueman_sit", "BusStop4/mother_sit", "BusStop4/RccCam" })
            Assert.DoesNotContain($"active {hidden}\n", shows[0]);
        Assert.Contains("active BusStop1/RccCam\n", shows[1]);
        Assert.DoesNotContain("active BusStop1/ViewCam\n", shows[1]);
    }

    [Fact]
    public void BusStopEnteredTooFastChangesNothing()
    {
        // At speed 5 the stop keeps its seated riders and hides its view camera.
        var show = Last(In(Career, "speed 5", "enter BusStop1", "wait 0.1"));
        Assert.Contains("active BusStop1/sit1\n", show);
        Assert.DoesNotContain("active BusStop1/ViewCam\n", show);
    }

    [Fact]
    public void DropOffAndExitCompleteTheLevel()
    {
        foreach (var zone in new[] { "DropOff", "Exit" })
        {
            var show = Last(In(Career, "speed 0", "enter " + zone, "wait 0.1"));
            Assert.Contains("active Levelcomplete\n", show);
            Assert.DoesNotContain("active Hud\n", show);
        }
        // Speed 3 is too fast for DropOff, while speed 0 completes at both zones.
        Assert.DoesNotContain("active Levelcomplete\n", Last(In(Career, "speed 3", "enter DropOff", "wait 0.1")));
    }

    [Fact]
    public void CivilianWalksToTheBusAndGoesWhenTouchedAndPassengerGoesAtTheDoor()
    {
        var (shows, output, _) = Play(In(Career, "wait 2", "show Civilian", "enter Civilian", "enter Passenger Door", "wait 0.1", "show"));
        // The Civilian starts at x = 10 and walks toward the Bus at the origin. A yaw of 270
        // degrees faces it along −X.
        Assert.Contains("Civilian position (6.88, 0.00, 0.00) rotation (0.00, 270.00, 0.00)", output);
        Assert.DoesNotContain("active Civilian\n", shows[0]);
        Assert.DoesNotContain("active StartFreez\n", shows[0]);
        Assert.DoesNotContain("active Passenger\n", shows[0]);
    }

    [Fact]
    public void StopZoneFreezesTheBusUntilAnotherZone()
    {
        var output = Play(In(Career, "enter Stop", "show Bus", "exit Stop", "enter Station", "show Bus")).output;
        Assert.Contains("constraints=FreezeAll", output);
        // Searching only after FreezeAll makes sure the None comes from the later dump, after
        // leaving Stop and entering the Station.
        Assert.Contains("constraints=None", output.Substring(output.IndexOf("constraints=FreezeAll")));
    }

    [Fact]
    public void CameraButtonsSwitchTheCurrentLevelsCamera()
    {
        // One tap moves Camera1 from view 0 to view 1 of its three views.
        Assert.Contains("RCC_Camera cameraView=1\n", Play(In(Career, "tap camChange", "show Camera1")).output);
        var free = Play(Free.Take(4).Concat(new[] { "tap loadlevel1a", "wait 0.1", "tap cameraChange", "tap cameraChange", "show Camera1", "show Camera2" }).ToArray()).output;
        // Both taps turn Camera1, so its dump ends with view 2 and Camera2's line follows it
        // directly.
        Assert.Contains("RCC_Camera cameraView=2\nCamera2", free);
    }

    [Fact]
    public void CoinSpinsFortyFiveDegreesASecond()
    {
        // Dropping the prefix's "wait 0.1" leaves 51 frames. The first applies the level load, and
        // the other 50 give the coin 1.0 s, that is 45 degrees.
        Assert.Contains("rotation (0.00, 45.00, 0.00)", Play(Career.SkipLast(1).Concat(new[] { "wait 1.02", "show Coin" }).ToArray()).output);
    }

    [Fact]
    public void StoreLinksInPlayOpenTheirAddresses()
    {
        var links = new[] { "RateUs", "CrazyCargo", "HillCoachBus", "MegaCoachBus", "OffraodMetroBus", "TukTukAuto", "USArmyRealDriver" };
        var output = Play(In(Career, links.Select(l => "tap " + l).Prepend("wait 0.1").Prepend("enter Finish").ToArray())).output;
        // Every tapped link prints one store address, so the count equals the number of links.
        Assert.Equal(links.Length, Regex.Matches(output, @"open URL https://play\.google\.com/store/apps/details\?id=com\.example\.game").Count);
    }

    [Fact]
    public void SoundOffHoldsInPlayAndOnTheMenusNextVisit()
    {
        // Play starts at the splash scene that Main loads and waits the 3 seconds set as the
        // splash delay. "tap sound" on the main menu then turns sound off.
        var shows = Play("wait 3", "tap sound", "tap Play", "tap Gamemode", "tap LevelPanel", "tap loadlevel1", "wait 0.1", "show",
            "tap pause", "tap Mainmenu", "wait 0.1", "show").shows;
        Assert.Contains("pause True\n", shows[0]);
        Assert.Contains("active SoundOFF\n", shows[1]);
        Assert.DoesNotContain("active SoundON\n", shows[1]);
    }
}
