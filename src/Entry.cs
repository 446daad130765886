using System;
using FH.Core.Architecture.Pool;
using UnityEngine;

/// <summary>
/// The start of the scene: loads the saved player data and holds the objects the scripts share.
/// </summary>
public class Entry : MonoBehaviour
{
    public PlayerDataObject playerDataObject;
    public DailyRewardDataSetting dailyRewardDataSetting;
    public StickmanManager stickmanMan;
    public SharableContentBuilder sharableContentBuilder;
    public ShowingFullAdsTracker showingFullAdsTracker;
    public PlayField playField;

    [SerializeField]
    private GeneralPool generalPool;

    /***************************************/

    public static Entry Instance { get; private set; }

    public GeneralPool GeneralPool => generalPool;

    public bool IsFirstLaunch { get; private set; }

    public void Awake()
    {
        Instance = this;

        IsFirstLaunch = !playerDataObject.Load();
        if (IsFirstLaunch)
        {
            playerDataObject.Data.InstallTime = DateTime.Now.Ticks;
        }
    }

    public void Update()
    {
        playerDataObject.Data.TimeSpentInGame += Time.unscaledDeltaTime;
    }

    public void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            playerDataObject.Save();
        }
    }

    public void OnApplicationQuit()
    {
        playerDataObject.Save();
    }
}
