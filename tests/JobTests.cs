/*
 * Drives each player-facing feature end to end the way a player would. Play.Launch builds the
 * scene, Program.Press calls scene methods, and EngineLoop.Step, Focus and Quit move time and the
 * app lifecycle. Results are checked against the one-line Screen text, the captured Logs and the
 * live PlayerData. Tests that relaunch pass the same save folder, so whatever the previous launch
 * wrote is what the next one reads. Launch restores every static field before it builds, so
 * nothing else carries over between launches.
 */
using System;
using System.Linq;
using System.Net;
using Assets.SimpleAndroidNotifications;
using FMod;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// One test a job, driven from the example's scene as the player does.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Resolved through Entry.Instance on every access, so after a relaunch it returns the new
    /// launch's data and not an object from the previous scene.
    /// </summary>
    private static PlayerData Data => Entry.Instance.playerDataObject.Data;

    [Fact]
    public void LaunchSavesOnQuitAndRelaunchKeepsTheInstallTime()
    {
        // Both launches share this folder, so Quit has to write the save. Otherwise the second
        // launch would again count as a first launch and get a new install time.
        string save = NewSaveFolder();
        Launch(save);
        Assert.Contains("Build mark: example", Logs);
        Assert.True(Entry.Instance.IsFirstLaunch);
        long installTime = Data.InstallTime;
        Assert.True(installTime > 0);
        EngineLoop.Quit();

        Launch(save);
        // IsFirstLaunch being false and the install time being unchanged together show that the
        // second launch read the file written on quit.
        Assert.False(Entry.Instance.IsFirstLaunch);
        Assert.Equal(installTime, Data.InstallTime);
    }

    [Fact]
    public void DailyRewardIsShownCollectedAndOfferedOncePerDay()
    {
        string save = NewSaveFolder();
        // On an empty save the launch day already reports Collected, so the popup's first real
        // offer comes the next day. Focus loss is the only exit before that launch, which reads
        // whatever was left in the folder.
        Launch(save, "2026-12-14");
        Assert.Equal(DailyRewardStatus.Collected, DailyRewardTracker.Status);
        EngineLoop.Focus(false);

        GameObject scene = Launch(save, "2026-12-15");
        // The popup is opened by activating its object, and all 30 slots are then checked against
        // one Screen snapshot.
        Program.Press("DailyRewardPopup", "SetActive", "true");
        string screen = Screen(scene);
        for (int day = 0; day < 30; day++)
        {
            DailyRewardData reward = Entry.Instance.dailyRewardDataSetting.GetRewardData(day);
            // Icon sprite names are the reward type with only the first letter lowercased, so a
            // type printed as AdCoin gives adCoin, as seen on the screen later.
            string icon = char.ToLower(reward.dailyRewardType.ToString()[0]) + reward.dailyRewardType.ToString().Substring(1);
            // Only the first slot carries TodayMark at this position, and every later slot shows
            // EffectCenter there, because the streak starts at day 0.
            Assert.Contains($"DayText \"DAY {day + 1}\" Background [background] RewardIcon [{icon}] RewardValue \"{reward.amount}\" {(day == 0 ? "TodayMark" : "EffectCenter")}", screen);
        }
        // StartCollect shows the check and the pooled sparkle effect at once. The coins, the popup
        // closing and the Tenjin event only arrive after one more second.
        Program.Press("DailyRewardPopup", "StartCollect");
        Assert.Contains("RewardValue \"100\" TodayMark \"TODAY\" CollectedMark [check] EffectCenter", Screen(scene));
        Assert.Contains("Effects GeneralPoolMember(Clone) [sparkles]", Screen(scene));
        EngineLoop.Step(1);
        Assert.Equal(100, Data.AdCoins);
        Assert.DoesNotContain("DailyRewardPopup", Screen(scene));
        Assert.Contains("Tenjin event: CollectDailyReward 0", Logs);
        EngineLoop.Quit();

        // A day later the second slot is today's, and the first slot still shows its check.
        scene = Launch(save, "2026-12-16");
        Program.Press("DailyRewardPopup", "SetActive", "true");
        Assert.Contains("CollectedMark [check] EffectCenter Slot2 RewardItemView(Clone) DayText \"DAY 2\" Background [background] RewardIcon [adCoin] RewardValue \"100\" TodayMark", Screen(scene));
        Program.Press("DailyRewardPopup", "StartCollect");
        // The effect starts at today's slot position. Positions are compared as formatted strings
        // rather than Vector3 values.
        Assert.Equal(new Vector3(100, 0, 0).ToString(), GameObject.Find("GeneralPoolMember(Clone)").transform.position.ToString());
        EngineLoop.Step(1);
        EngineLoop.Quit();

        // Relaunching on the same day after collecting must not offer the reward again. The two
        // collections add up to 200 coins.
        Launch(save, "2026-12-16");
        Assert.Equal(DailyRewardStatus.Collected, DailyRewardTracker.Status);
        Assert.Equal(200, Data.AdCoins);
    }

    [Fact]
    public void InternetTimeComesFromTheDateServiceAndAfterABadAnswerOrASceneChange()
    {
        // One free local port serves the whole test: first through a DateService, then through a
        // bare HttpListener, then through a fresh DateService.
        int port = Scene.FreePort();
        string url = $"http://127.0.0.1:{port}/";
        using (new DateService(port))
        {
            // A null date leaves the test date unset, so the scene has to fetch the time from the
            // URL.
            Launch(NewSaveFolder(), null, url);
            WaitUntil(() => InternetTime.LastUpdated > 0);
            Assert.Equal(DateTime.Now.Date, InternetTime.UpdatedDateTime.Date);
        }

        // The next answer's body does not parse; the one after it is never answered.
        var answers = new HttpListener();
        answers.Prefixes.Add(url);
        answers.Start();
        // Only the first request is answered, and Close sends an empty body, which is the answer
        // that does not parse. Later requests are left open.
        answers.GetContextAsync().ContinueWith(request => request.Result.Response.Close());
        InternetTime time = GameObject.Find("InternetTime").GetComponent<InternetTime>();
        Assert.True(time.TryUpdateNow());
        bool fetchedAgain = false;
        // The |= keeps a success seen on any call, because WaitUntil evaluates the condition once
        // more at the end, and that call can return false while a new fetch is in flight.
        WaitUntil(() => fetchedAgain |= time.TryUpdateNow());
        Assert.Equal(DateTime.Now.Date, InternetTime.UpdatedDateTime.Date);

        // The scene root is destroyed while a request is still unanswered, and a new scene is then
        // built without Launch, so statics are not reset. LastUpdated is static, so its value is
        // read first as the baseline the new scene must pass.
        UnityEngine.Object.Destroy(GameObject.Find("Scene"));
        answers.Close();
        float lastUpdated = InternetTime.LastUpdated;
        using (new DateService(port))
        {
            Scene.Build(url, null, false);
            WaitUntil(() => InternetTime.LastUpdated > lastUpdated);
        }
    }

    [Fact]
    public void DamageRateShowsCountedDamagePerSecondAndResetStartsTheWindowAgain()
    {
        // Each of the three 1.2 s samples counts the 36 hit and leaves out the 10 hit flagged
        // notCountInDamageRate.
        GameObject scene = Launch(NewSaveFolder());
        for (int sample = 0; sample < 3; sample++)
        {
            Hit(36);
            Hit(10, true);
            EngineLoop.Step(1.2f);
        }
        // Three counted 36s read 3. In RuleTests a single 36 reads 1.
        Assert.Contains("DamageRateDisplayer \"3\"", Screen(scene));

        Program.Press("Resetter", "ResetGame");
        EngineLoop.Step(1.2f);
        // One sample after ResetGame the display reads 2.9, not 0.
        Assert.Contains("DamageRateDisplayer \"2.9\"", Screen(scene));
    }

    [Fact]
    public void HitsDetachTheLimbsButNotTheHeadInTheFirstMinuteAndTheKillCounts()
    {
        GameObject scene = Launch(NewSaveFolder());
        // 900 damage and five 0.1 s frames give the detach controller frames to act. The head
        // stays because the first minute has not passed.
        Hit(900);
        for (int frame = 0; frame < 5; frame++)
        {
            EngineLoop.Step(0.1f);
        }
        Assert.Contains("Stickman Head [Head] StickmanDetachController", Screen(scene));

        // The next 100 kills the stickman: it stops taking damage and the kill count in the save
        // goes to 1.
        Hit(100);
        Assert.False(Entry.Instance.stickmanMan.IsDamagable(false));
        Assert.Equal(1, Data.StickmanKilledCount);
    }

    [Fact]
    public void DebrisChanceStartsAtTheMinimumKills()
    {
        Launch(NewSaveFolder());
        Dice dice = GameObject.Find("DebrisDice").GetComponent<Dice>();
        // Below the minimum kill count the chance is 0. At 10 kills it becomes 0.2 scaled by 0.5.
        Assert.Equal(0f, dice.HappeningChance);
        Data.StickmanKilledCount = 10;
        Assert.Equal(0.2f * 0.5f, dice.HappeningChance);
    }

    [Fact]
    public void AdsSwitchShowsTheBanner()
    {
        GameObject scene = Launch(NewSaveFolder());
        // Reads Appodeal's private static mrecListener by reflection to confirm that the launch
        // registered an AppodealMREC listener.
        Assert.IsType<AppodealMREC>(typeof(AppodealAds.Unity.Api.Appodeal).GetField("mrecListener", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
        Program.Press("AdsSwitcher", "Switch");
        Assert.Contains("AdsText \"Ads: True\"", Screen(scene));
        Assert.Contains("Appodeal: banner shown at the top", Logs);
        Program.Press("AdsSwitcher", "Switch");
        Assert.Contains("AdsText \"Ads: False\"", Screen(scene));
    }

    [Fact]
    public void InterstitialShowsOnlyWithAdsOnAndHoldsTheFullAdsFlag()
    {
        Launch(NewSaveFolder());
        bool held = false;
        // The flag is sampled at the moment the shown message is logged, because by the time the
        // press returns it is false again.
        Application.logMessageReceived += (message, stackTrace, type) => held |= message == "Appodeal: interstitial shown" && Entry.Instance.showingFullAdsTracker.IsShowingFullAds;
        // Ads start off, so this press must show nothing.
        Program.Press("Ads", "ShowInterstitial");
        Assert.DoesNotContain("Appodeal: interstitial shown", Logs);

        Program.Press("AdsSwitcher", "Switch");
        Program.Press("Ads", "ShowInterstitial");
        Assert.True(held);
        Assert.Contains("Appodeal: interstitial closed", Logs);
        Assert.False(Entry.Instance.showingFullAdsTracker.IsShowingFullAds);
    }

    [Fact]
    public void NotificationIsScheduledOnFocusLossAndCancelledOnReturn()
    {
        Launch(NewSaveFolder());
        // Nothing is scheduled until focus is lost, and returning to the app removes the entry.
        Program.Press("Test_LocalNotification", "Schedule30sLocalNotif");
        EngineLoop.Focus(false);
        Assert.Equal(new[] { "Test Title/Test body in 30 s" }, NotificationManager.Scheduled);
        EngineLoop.Focus(true);
        Assert.Empty(NotificationManager.Scheduled);
    }

    [Fact]
    public void LogCountsFollowTheLogsAndCapAt99()
    {
        GameObject scene = Launch(NewSaveFolder());
        // The error and the warning each put a 1 in their own slot. The last slot counts every
        // other log captured since launch, which is Logs.Count minus these two.
        Debug.LogError("error");
        Debug.LogWarning("warning");
        Assert.Contains($"LogCountsText \"0 - 1 - 0 - 1 - {Logs.Count - 2}\"", Screen(scene));
        // With 100 warnings in all, the count passes the cap and its slot shows 99+.
        for (int i = 0; i < 99; i++)
        {
            Debug.LogWarning("warning");
        }
        Assert.Contains("\"0 - 1 - 0 - 99+ - ", Screen(scene));
    }

    [Fact]
    public void ReadoutsShowTheSavedDataAndFollowIt()
    {
        // The install time is two days ago and 5400 s have been played, which read 2.00 days and
        // 1.50 hrs. A further 1800 s brings play time to 7200 s, or 2.00 hrs.
        string save = NewSave($"{{\"InstallTime\":{DateTime.Now.AddDays(-2).Ticks},\"TimeSpentInGame\":5400,\"LuckyWheelSpinsCount\":3,\"LuckyWheelWinCount\":2,\"LuckyWheelLoseCount\":1,\"AdCoins\":7}}");
        GameObject scene = Launch(save);
        Assert.Contains("AppLifeTimeDisplayer \"2.00 days\" TimeSpentInGameDisplayer \"1.50 hrs\" LuckyWheelSpinsCountDisplayer \"3\" LuckyWheelWinCountDisplayer \"2\" LuckyWheelLoseCountDisplayer \"1\"", Screen(scene));
        Assert.Contains("AdCoinsText \"Ad coins: 7\"", Screen(scene));

        EngineLoop.Step(1800);
        // The data is changed directly with no press, so the readouts follow the data itself.
        Data.AdCoins += 5;
        Assert.Contains("TimeSpentInGameDisplayer \"2.00 hrs\"", Screen(scene));
        Assert.Contains("AdCoinsText \"Ad coins: 12\"", Screen(scene));
    }

    [Fact]
    public void FacebookButtonLogsInAndHides()
    {
        GameObject scene = Launch(NewSaveFolder());
        Assert.Contains("FacebookButton \"Login with Facebook\"", Screen(scene));
        Program.Press("LoginWithFacebookButtonInSettingTab", "OnTapped");
        Assert.DoesNotContain("FacebookButton \"Login", Screen(scene));
    }

    [Fact]
    public void SpawnPrefabPlacesACopyUnderTheParent()
    {
        GameObject scene = Launch(NewSaveFolder());
        // The copy goes under SpawnParent at local position (1, 2, 0).
        Program.Press("SpawnPrefab", "Spawn");
        Assert.Contains("SpawnParent Prefab(Clone) [prefab]", Screen(scene));
        Assert.Equal(new Vector3(1, 2, 0).ToString(), GameObject.Find("Prefab(Clone)").transform.localPosition.ToString());
    }

    [Fact]
    public void NotchShowsOnlyOnANotchedScreen()
    {
        Assert.DoesNotContain("Notch [notch]", Screen(Launch(NewSaveFolder())));
        // The notch only appears when Launch is told the screen is notched.
        Assert.Contains("Notch [notch]", Screen(Launch(NewSaveFolder(), notch: true)));
    }

    [Fact]
    public void TenjinTestEventIsSent()
    {
        Launch(NewSaveFolder());
        Program.Press("SendTenjinCustomTestEvent", "SendTestEvent");
        Assert.Contains("Tenjin event: Test", Logs);
    }

    [Fact]
    public void AdvertisingIdIsLogged()
    {
        Launch(NewSaveFolder());
        Program.Press("ShowIDFA", "Log");
        // Advertising IDs are hyphenated GUIDs, which are 36 characters long.
        Assert.Matches("^Android Advertising ID: .{36}$", Logs.Last());
    }

    [Fact]
    public void GetSocialPostsShowInTheGlobalFeed()
    {
        Launch(NewSaveFolder());
        // Two posts make the global feed list exactly two entries.
        Program.Press("TestGetSocial", "PostToGlobal_Video");
        Program.Press("TestGetSocial", "PostImageUrl");
        Assert.Contains(Logs, log => log.StartsWith("Post details") && log.Contains("Check check"));
        Program.Press("TestGetSocial", "OpenGlobalFeed");
        Assert.Equal(2, Logs.Count(log => log.StartsWith("Feed post")));
        Assert.Contains("Get Social Activities UI was shown: True", Logs);
    }

    [Fact]
    public void SharableContentsAreKept()
    {
        Launch(NewSaveFolder());
        Program.Press("Test_AddSharableContent", "WonLuckyWheel");
        Program.Press("Test_AddSharableContent", "CollectedHat");
        Program.Press("Test_AddSharableContent", "BeatSpecialStickman");
        // Each press logs once and in order, so the last three logs are read by position.
        Assert.Matches("^Sharable content added: I won \\d+ coins of 500000 on the lucky wheel!$", Logs[Logs.Count - 3]);
        Assert.Matches("^Sharable content added: I collected hat #\\d+!$", Logs[Logs.Count - 2]);
        Assert.Matches("^Sharable content added: I beat special stickman #\\d with 1K health!$", Logs.Last());
    }
}
