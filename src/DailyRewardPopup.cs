/*
 * Builds one RewardItemView per reward slot and runs the collect sequence for the day held by
 * DailyRewardTracker. Awake registers the effect prototype with the general pool and fills the
 * views. StartCollect fires onBeforePlayEffect, spawns the effect over the current day's view and
 * marks that view collected. It then waits effectTime unscaled seconds, and only afterwards
 * applies the reward, tells the tracker, hides the popup and logs analytics.
 */
using System.Collections;
using System.Collections.Generic;
using FH.Core.Architecture.Pool;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DailyRewardPopup : MonoBehaviour
{
    [SerializeField]
    private RewardItemView rewardItemViewPrototype;
    [SerializeField]
    private GeneralPoolMember effectObject;
    [SerializeField]
    private Transform effectParent;
    [SerializeField]
    private UnityEvent onBeforePlayEffect;
    [Header("Collect effect")]

    [SerializeField]
    private float effectTime = 0.9f;
    [Space]

    [SerializeField]
    private List<RectTransform> rewardSlots;

    /***********************************************************/

    private List<RewardItemView> rewardItems;

    /***********************************************************/

    public void Awake()
    {
        // The prototype has to be in the pool before SpawnEffect asks for an instance by its
        // PrototypeId.
        if (effectObject != null)
        {
            Entry.Instance.GeneralPool.TryPushPrototype(effectObject);
        }

        InitRewardItems();
    }

    public void StartCollect()
    {
        StartCoroutine(CollectAsync());
    }

    private IEnumerator CollectAsync()
    {
        onBeforePlayEffect?.Invoke();

        SpawnEffect();
        // This is a realtime wait, so the pause lasts effectTime seconds even when Time.timeScale
        // is 0.
        yield return new WaitForSecondsRealtime(effectTime);

        CollectReward();
    }

    private void SpawnEffect()
    {
        int consecutiveDay = DailyRewardTracker.CurrentConsecutiveDay;
        // CurrentConsecutiveDay must lie between 0 and rewardSlots.Count - 1; at the tracker's -1
        // default this index throws.
        RewardItemView rewardItem = rewardItems[consecutiveDay];

        if (effectObject != null)
        {
            Component instance = Entry.Instance.GeneralPool.TakeInstance(effectObject.PrototypeId, true);
            instance.transform.SetParent(effectParent, false);
            instance.transform.position = rewardItem.EffectCenter.position;
            instance.gameObject.SetActiveExtend(true);
        }

        rewardItem.SetAsCollected();
    }

    private void CollectReward()
    {
        int consecutiveDay = DailyRewardTracker.CurrentConsecutiveDay;
        Entry.Instance.dailyRewardDataSetting.GetRewardData(consecutiveDay).Apply();
        DailyRewardTracker.Collect();

        gameObject.SetActive(false);

        MyAnalytics.LogCollectDailyReward(consecutiveDay);
    }

    private void InitRewardItems()
    {
        rewardItems = new List<RewardItemView>();
        for (int day = 0; day < rewardSlots.Count; day++)
        {
            RewardItemView item;
            RectTransform slot = rewardSlots[day];

            if (day == 0)
            {
                // Day 0 reuses the prototype object itself, so N slots yield N views from N - 1
                // copies, and only the copies are parented under their slot.
                item = rewardItemViewPrototype;
            }
            else
            {
                item = Instantiate(rewardItemViewPrototype, slot);
            }
            item.ExpandSize();

            item.SetDay(day);

            rewardItems.Add(item);
        }
    }
}
