/*
 * Drives the menu host end to end: each test passes `Player.Play` a script of `wait`, `tap` and
 * `show` commands, then checks the scene dumps cut at each `show`, the full printed output, or the
 * log. Most scripts begin with `Menu`, a three-second wait that gets past the splash scene.
 * Assertions look for whole lines such as `active X`, `pref K V`, `locked X` and `pause B`, so
 * each match includes its trailing newline.
 */
using System.Linq;
using Xunit;
using static Player;

public class MenuTests
{
    [Fact]
    public void SplashLoadsTheMenuAfterThreeSecondsWithAdsAndBanner()
    {
        // The two waits add up to exactly 3.0 seconds, so the dump after 2.9 seconds must still be
        // scene 0, and the dump after the extra 0.1 seconds must be scene 1.
        var (shows, _, log) = Play("show", "wait 2.9", "show", "wait 0.1", "show");
        Assert.StartsWith("scene 0\n", shows[0]);
        Assert.StartsWith("scene 0\n", shows[1]);
        Assert.StartsWith("scene 1\n", shows[2]);
        Assert.Contains("active MainMenu\n", shows[2]);
        Assert.Contains("ads initialised", log);
        Assert.Contains("banner shown", log);
    }

    [Fact]
    public void EachMenuButtonOpensItsPanel()
    {
        // Opening GameMode writes `CarSelected` as 0. The quit dialog hides the main menu, and No
        // shows the main menu again.
        var (shows, output, log) = Play(Menu, "tap Play", "show", "tap Gamemode", "show", "tap LevelPanel", "show",
            "tap backlevel2car", "tap lvlselectionfree", "show", "tap backlevel2mode", "tap backGamemode2car", "show",
            "tap backcar2main", "show", "tap Quite", "show", "tap No", "show", "tap Quite", "tap Yes", "show");
        Assert.Contains("active ShowRoom\n", shows[0]);
        Assert.Contains("active GameMode\n", shows[1]);
        Assert.Contains("pref CarSelected 0\n", shows[1]);
        Assert.Contains("active LevelsPanne\n", shows[2]);
        Assert.Contains("active levelselectionfree\n", shows[3]);
        Assert.Contains("active ShowRoom\n", shows[4]);
        Assert.Contains("active MainMenu\n", shows[5]);
        Assert.Contains("active Quiteyes_no\n", shows[6]);
        Assert.DoesNotContain("active MainMenu\n", shows[6]);
        Assert.Contains("ad shown: video", log);
        Assert.Contains("active MainMenu\n", shows[7]);
        Assert.Equal(8, shows.Length);
    }

    [Fact]
    public void SoundButtonSwapsIconsStoresAndPausesThenRestores()
    {
        // Each tap of `sound` flips the state. The first tap shows `SoundOFF`, stores `music` 1
        // and pauses. The second tap restores `SoundON`, stores 0 and unpauses.
        var (shows, _, _) = Play(Menu, "tap sound", "show", "tap sound", "show");
        Assert.Contains("active SoundOFF\n", shows[0]);
        Assert.DoesNotContain("active SoundON\n", shows[0]);
        Assert.Contains("pref music 1\n", shows[0]);
        Assert.Contains("pause True\n", shows[0]);
        Assert.Contains("active SoundON\n", shows[1]);
        Assert.Contains("pref music 0\n", shows[1]);
        Assert.Contains("pause False\n", shows[1]);
    }

    [Fact]
    public void ShowroomCyclesBothWaysAndLocksCarsOneAndTwo()
    {
        // Starting from Car0, next goes to Car1 and then Car2, and both are locked. A third next
        // wraps round to Car0, which is unlocked. Previous from Car0 wraps back to Car2.
        var (shows, _, _) = Play(Menu, "tap Play", "tap showNext", "wait 0.1", "show", "tap showNext", "wait 0.1", "show",
            "tap showNext", "wait 0.1", "show", "tap showPrevious", "wait 0.1", "show");
        Assert.Contains("active ShowRoom/Car1\n", shows[0]);
        Assert.Contains("active ShowRoom/lock_car\n", shows[0]);
        Assert.Contains("active ShowRoom/Car2\n", shows[1]);
        Assert.Contains("active ShowRoom/lock_car\n", shows[1]);
        Assert.Contains("active ShowRoom/Car0\n", shows[2]);
        Assert.DoesNotContain("lock_car", shows[2]);
        Assert.Contains("active ShowRoom/Car2\n", shows[3]);
        Assert.DoesNotContain("active ShowRoom/Car0\n", shows[3]);
    }

    [Fact]
    public void WatchingTheVideoUnlocksTheCarForGood()
    {
        // After watching the video on Car1, it is stored as `carunlock1` 1 and its lock and video
        // button disappear. Leaving Car1 and coming back keeps it unlocked. Car2 stays locked and
        // gets no unlock pref.
        var (shows, _, log) = Play(Menu, "tap Play", "tap showNext", "wait 0.1", "tap watch_Vid", "wait 0.1", "show",
            "tap showNext", "tap showPrevious", "wait 0.1", "show", "tap showNext", "wait 0.1", "show");
        Assert.Contains("ad shown: rewardedVideo", log);
        Assert.Contains("pref carunlock1 1\n", shows[0]);
        Assert.DoesNotContain("lock_car", shows[0]);
        Assert.DoesNotContain("watch_Vid", shows[0]);
        Assert.DoesNotContain("lock_car", shows[1]);
        Assert.Contains("active ShowRoom/lock_car\n", shows[2]);
        Assert.DoesNotContain("carunlock2", shows[2]);
    }

    [Fact]
    public void LevelButtonsBeyondTheFirstStartLockedAndDoNothing()
    {
        // `shows[0]` is dumped on the main menu before any tap, yet it already lists the locks on
        // both level panels. So the `locked` lines appear for panels that are not active. Tapping
        // a locked button prints a refusal and leaves the scene at 1.
        var (shows, output, _) = Play(Menu, "show", "tap Play", "tap Gamemode", "tap LevelPanel", "tap loadlevel2", "wait 0.1", "show");
        for (int n = 2; n <= 10; n++)
        {
            Assert.Contains($"locked LevelsPanne/loadlevel{n}\n", shows[0]);
            Assert.Contains($"locked levelselectionfree/loadlevel{n}a\n", shows[0]);
        }
        Assert.DoesNotContain("locked LevelsPanne/loadlevel1\n", shows[0]);
        Assert.Contains("loadlevel2 does not answer", output);
        Assert.StartsWith("scene 1\n", shows[1]);
    }

    [Fact]
    public void LoadingALevelShowsLoadingThenItsSceneWithAnAd()
    {
        // The first dump comes before any time passes and shows the Loading panel. After 0.1
        // seconds a career level runs as scene 2, while free level `1a` runs as scene 3.
        var career = Play(Menu, "tap Play", "tap Gamemode", "tap LevelPanel", "tap loadlevel1", "show", "wait 0.1", "show");
        Assert.Contains("active Loading\n", career.shows[0]);
        Assert.StartsWith("scene 2\n", career.shows[1]);
        Assert.Contains("ad shown: video", career.log);
        var free = Last(Menu, "tap Play", "tap Gamemode", "tap lvlselectionfree", "tap loadlevel1a", "wait 0.1");
        Assert.StartsWith("scene 3\n", free);
    }

    [Fact]
    public void TestSceneButtonLoadsSceneFour()
    {
        Assert.StartsWith("scene 4\n", Last(Menu, "tap Play", "tap Gamemode", "tap testScene", "wait 0.1"));
    }

    [Fact]
    public void StoreLinksOpenTheirAddresses()
    {
        var links = new[] { "RateUsButton", "MoreButton", "pro_1_desitruck", "pro_2_shooter", "pro_3_cargotruck",
            "pro_4_armytransport", "orange_train", "china_logistic" };
        var showroom = new[] { "CrazyCargo", "HillCoachBus", "MegaCoachBus", "OffraodMetroBus", "TukTukAuto", "USArmyRealDriver" };
        // The script is `Menu`, one tap per link, then `Play`, then one tap per showroom button,
        // because those buttons live in ShowRoom. It has no `show`, so only the output is read.
        var taps = links.Concat(showroom.Prepend("Play")).Select(b => "tap " + b).Prepend(Menu).ToArray();
        var output = Play(taps).output;
        // The 8 link taps plus the 6 showroom taps must give exactly 14 store URL lines, one per
        // tap.
        Assert.Equal(links.Length + showroom.Length, output.Split('\n').Count(l => l.StartsWith("open URL https://play.google.com/store/apps/")));
        Assert.Contains("open URL https://play.google.com/store/apps/developer?id=Example+Studio\n", output);
    }
}
