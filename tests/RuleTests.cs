/*
 * Pins the lower-level rules that the job tests rest on: daily-reward day wrapping, the
 * internet-time retry and test-date override, banner load versus show and hide, the damage-rate
 * window length, detach order, head weight, large-number formatting and pool reuse. Every test but
 * the formatting one launches through Play.Launch, which gives it a reset engine and its own save
 * folder.
 */
using System.Linq;
using FH.Core.Architecture.Pool;
using FMod;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void TrackerDayWrapsAfterTheThirtiethDay()
    {
        // The reward was last collected the day before launch at day 29, the thirtieth day, so the
        // streak wraps to day 0 and today is not yet collected.
        Launch(NewSave("{\"InstallTime\":1,\"LastTimeCollectedDailyReward\":\"2026-12-13\",\"LastDailyRewardConsecutiveDay\":29}"));
        Assert.Equal(DailyRewardStatus.NotCollected, DailyRewardTracker.Status);
        Assert.Equal(0, DailyRewardTracker.CurrentConsecutiveDay);
    }

    [Fact]
    public void FailedFetchRetriesAfter120SecondsAndATestDateSkipsTheFetch()
    {
        int port = Scene.FreePort();
        // Nothing listens on the port at first, so the first fetch fails and logs an error. The
        // service started afterwards is not asked before the 120 s retry, which is why LastUpdated
        // is still negative after 100 s.
        Launch(NewSaveFolder(), null, $"http://127.0.0.1:{port}/");
        WaitUntil(() => Logs.Exists(log => log.StartsWith("InternetTime update error")));
        using (new DateService(port))
        {
            EngineLoop.Step(100);
            Assert.True(InternetTime.LastUpdated < 0);
            EngineLoop.Step(20);
            WaitUntil(() => InternetTime.LastUpdated > 0);
        }

        // With a test date set, UpdatedDateTime equals that date exactly, even though the URL
        // cannot be reached.
        Launch(NewSaveFolder(), "2026-12-14", Unreachable);
        Assert.Equal(new System.DateTime(2026, 12, 14), InternetTime.UpdatedDateTime);
    }

    [Fact]
    public void BannerShownBeforeItLoadedAppearsOnLoadButNotAfterHide()
    {
        Launch(NewSaveFolder());
        foreach (bool hide in new[] { false, true })
        {
            // Each round uses a new banner that is shown before it has loaded. It appears when
            // onBannerLoaded fires, unless Hide came in between.
            var banner = new GameObject("Banner").AddComponent<AppodealBanner>();
            banner.Init();
            banner.Show(BannerAdsPosition.Bottom);
            if (hide)
            {
                banner.Hide();
            }
            // Clearing the logs here limits the count to what the load callback logs.
            Logs.Clear();
            banner.onBannerLoaded(false);
            Assert.Equal(hide ? 0 : 1, Logs.FindAll(log => log == "Appodeal: banner shown at the bottom").Count);
        }
    }

    [Fact]
    public void DamageRateWindowDropsItsOldestSample()
    {
        GameObject scene = Launch(NewSaveFolder());
        // A single 36 hit still reads 1 after 30 samples and 0 after the 31st, so the window holds
        // 30 samples of 1.2 s.
        Hit(36);
        for (int sample = 0; sample < 30; sample++)
        {
            EngineLoop.Step(1.2f);
        }
        Assert.Contains("DamageRateDisplayer \"1\"", Screen(scene));
        EngineLoop.Step(1.2f);
        Assert.Contains("DamageRateDisplayer \"0\"", Screen(scene));
    }

    /// <summary>
    /// Counts the direct children of Stickman whose own active flag is set.
    /// </summary>
    private static int ActiveParts() => GameObject.Find("Stickman").transform.Cast<Transform>().Count(part => part.gameObject.activeSelf);

    [Fact]
    public void DetachThresholdsAreTakenOneAFrameInOrder()
    {
        Launch(NewSaveFolder());
        // Each group of two frames after a hit takes the active parts down by one: 4 after the 250
        // hit, then 3 after the 300 hit.
        Hit(250);
        EngineLoop.Step(0.1f);
        EngineLoop.Step(0.1f);
        Assert.Equal(4, ActiveParts());
        Hit(300);
        EngineLoop.Step(0.1f);
        EngineLoop.Step(0.1f);
        Assert.Equal(3, ActiveParts());
    }

    [Fact]
    public void HeadWeighsNothingInTheFirstMinuteOrUnderAFullAdThenItsFirstHatWeight()
    {
        Launch(NewSaveFolder());
        // Head weight is 0 in the first 60 s and 3 after that. It becomes 1 once a hat has
        // dropped, and 0 while a full-screen ad is showing.
        var head = GameObject.Find("Head").GetComponent<StickmanDetachableHead>();
        Assert.Equal(0, head.Weight);
        EngineLoop.Step(60);
        Assert.Equal(3, head.Weight);
        Entry.Instance.playerDataObject.Data.HatDropsCount = 1;
        Assert.Equal(1, head.Weight);
        Entry.Instance.showingFullAdsTracker.IsShowingFullAds = true;
        Assert.Equal(0, head.Weight);
    }

    [Fact]
    public void LargeNumbersTakeTheirUnitAtEachStep()
    {
        // Values below 1000 print as they are. Each factor of 1000 takes the next unit, K, M and
        // T, then two-letter units from aa. At most two decimals are kept, so 12345678 gives
        // 12.35M.
        Assert.Equal("12.5", BigNumberStringUnited.ToLargeNumberString(12.5));
        Assert.Equal("1.5K", BigNumberStringUnited.ToLargeNumberString(1500));
        Assert.Equal("12.35M", BigNumberStringUnited.ToLargeNumberString(12345678));
        Assert.Equal("2T", BigNumberStringUnited.ToLargeNumberString(2e12));
        Assert.Equal("1aa", BigNumberStringUnited.ToLargeNumberString(1e15));
        Assert.Equal("3ab", BigNumberStringUnited.ToLargeNumberString(3e18));
    }

    [Fact]
    public void PoolReusesAFreeInstance()
    {
        Launch(NewSaveFolder());
        GeneralPool pool = Entry.Instance.GeneralPool;
        var prototype = GameObject.Find("GeneralPoolMember").GetComponent<GeneralPoolMember>();
        // A prototype already pushed is refused a second time. An active instance is not handed
        // out again, while a deactivated one is reused.
        Assert.True(pool.TryPushPrototype(prototype));
        Assert.False(pool.TryPushPrototype(prototype));
        GeneralPoolMember first = pool.TakeInstance("CollectEffect", true);
        first.gameObject.SetActive(true);
        Assert.NotSame(first, pool.TakeInstance("CollectEffect", true));
        first.gameObject.SetActive(false);
        Assert.Same(first, pool.TakeInstance("CollectEffect", true));
    }
}
