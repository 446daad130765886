/*
 * Renders one day of the daily-reward calendar: day label, background, reward icon, icon colour
 * and amount, plus the today and collected marks. SetDay reads the tracker's current day and the
 * reward data for this view's day. ExpandSize stretches the view over its anchors, and
 * SetAsCollected turns on the collected mark after a collect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardItemView : MonoBehaviour
{
    [SerializeField]
    private Text dayText;
    [Space]

    [SerializeField]
    private Image background;
    [SerializeField]
    private Image rewardIcon;
    [SerializeField]
    private Text rewardValue;
    [Space]

    [SerializeField]
    private GameObject todayMark;
    [SerializeField]
    private GameObject collectedMark;
    [Space]

    [SerializeField]
    private Sprite adCoinIcon;
    [SerializeField]
    private Sprite rawPrescoinIcon;
    [SerializeField]
    private Sprite prescoinIcon;
    [Space]

    [SerializeField]
    private Color adCoinIconColor;
    [SerializeField]
    private Color rawPrescoinIconColor;
    [SerializeField]
    private Color prescoinIconColor;
    [Space]

    [SerializeField]
    private Transform effectCenter;
    public Transform EffectCenter => effectCenter;

    [Space]

    [SerializeField]
    private List<Color> backgroundColorLevels;

    private DailyRewardData rewardData;


    public void SetDay(int day)
    {
        // Days are zero-based internally, so day 0 shows "DAY 1".
        dayText.text = $"DAY {day + 1}";

        int currentDay = DailyRewardTracker.CurrentConsecutiveDay;
        // If the tracker day is 3, view 3 gets the today mark and views 0 to 2 get the collected
        // mark; later views get neither. At -1, no view shows a mark.
        todayMark.SetActiveExtend(currentDay == day);
        collectedMark.SetActiveExtend(currentDay > day);
        

        rewardData = Entry.Instance.dailyRewardDataSetting.GetRewardData(day);

        // backgroundLevel indexes the colour list, so it must be below the list's count.
        background.color = backgroundColorLevels[rewardData.backgroundLevel];

        rewardValue.text = rewardData.amount.ToString();

        rewardIcon.sprite = GetRewardIcon(rewardData.dailyRewardType);
        rewardIcon.color = GetRewardIconColor(rewardData.dailyRewardType);
    }

    public void ExpandSize()
    {
        RectTransform rectTransform = GetComponent<RectTransform>();
        // Zero offsets put the rect's edges on its anchors, so with stretched anchors the view
        // fills its parent.
        rectTransform.offsetMax = Vector2.zero;
        rectTransform.offsetMin = Vector2.zero;
    }

    public void SetAsCollected()
    {
        // Only the collected mark changes here; the today mark stays as SetDay left it.
        collectedMark.SetActiveExtend(true);
    }

    /**********************************************************/

    private Sprite GetRewardIcon(DailyRewardType dailyRewardType)
    {
        switch (dailyRewardType)
        {
            case DailyRewardType.AdCoin:
                return adCoinIcon;
            case DailyRewardType.RawPrescoin:
                return rawPrescoinIcon;
            case DailyRewardType.Prescoin:
                return prescoinIcon;
            default:
                // An unmapped reward type throws here, and also in GetRewardIconColor.
                throw new NotImplementedException();
        }
    }

    private Color GetRewardIconColor(DailyRewardType dailyRewardType)
    {
        switch (dailyRewardType)
        {
            case DailyRewardType.AdCoin:
                return adCoinIconColor;
            case DailyRewardType.RawPrescoin:
                return rawPrescoinIconColor;
            case DailyRewardType.Prescoin:
                return prescoinIconColor;
            default:
                throw new NotImplementedException();
        }
    }
}
