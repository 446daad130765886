/*
 * Estimates damage per second as a moving average over a ring of sampePointsCount slots, each
 * worth samplePointDuration seconds. Damage events add to the open slot, but its time advances
 * only while the stickman can be damaged. Once that time passes the duration, the slot replaces
 * the oldest one in the ring and CurrentDamageRate is recomputed. After a reset, the ring is
 * refilled from the stored rate.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageRateLogger : MonoBehaviour
{
    [SerializeField]
    private float samplePointDuration = 1f;
    [SerializeField]
    private int sampePointsCount = 30;

    private double currentTotalDamage;

    private List<double> damages = new List<double>();
    private int firstIndex, lastIndex;
    
    private PlayerData playerData;
    private float currentSamplePointTime;
    private double currentSamplePointDamage;
    private StickmanManager stickmanManager;
    /***************************************************/


    public void Awake()
    {
        Init();
    }

    public void Update()
    {
        // Time stops while the stickman can't take damage, so those periods don't lower the
        // average. It uses unscaled time, so timeScale has no effect.
        if (stickmanManager.IsDamagable(false))
        {
            currentSamplePointTime += Time.unscaledDeltaTime;
        }

        if (currentSamplePointTime > samplePointDuration)
        {
            // A slot usually runs a little past the duration, so its damage is scaled to exactly
            // one duration: 12 damage over 1.2 s with a 1 s duration is stored as 10.
            double damageRateInSample = currentSamplePointDamage / currentSamplePointTime;
            AddSamplePoint(damageRateInSample * samplePointDuration);

            currentSamplePointDamage = 0;
            currentSamplePointTime = 0;
        }
    }

    private void Init()
    {
        playerData = Entry.Instance.playerDataObject.Data;
        stickmanManager = Entry.Instance.stickmanMan;

        InitSampleArrays();

        StickmanManager.OnTakeDamage += StickmanManager_OnTakeDamage;
        Resetter.OnReset += Resetter_OnReset;
        Resetter.OnAfterReset += Resetter_OnAfterReset;
    }

    private void InitSampleArrays()
    {
        // Seeding every slot with the stored rate keeps CurrentDamageRate where it was at start,
        // instead of climbing from zero.
        double initialSamplePointDamage = playerData.CurrentDamageRate * samplePointDuration;

        currentTotalDamage = initialSamplePointDamage * sampePointsCount;

        damages.Clear();
        for (int i = 0; i < sampePointsCount; i++)
        {
            damages.Add(initialSamplePointDamage);
        }

        firstIndex = 0;
        // firstIndex stays one slot ahead of lastIndex modulo the count, so the slot after the
        // newest always holds the oldest sample. The count must be at least 1.
        lastIndex = sampePointsCount - 1;
    }

    private void Resetter_OnAfterReset()
    {
        InitSampleArrays();

        currentSamplePointTime = 0;
        currentSamplePointDamage = 0;
    }

    private void Resetter_OnReset()
    {

    }



    private void StickmanManager_OnTakeDamage(StickmanDamage damageInfo, double takenDamage)
    {
        currentSamplePointDamage
            += damageInfo.notCountInDamageRate ? 0 : damageInfo.amount;
    }

    private void AddSamplePoint(double damage)
    {
        // The oldest value is read before the indexes move; the new lastIndex lands on that same
        // slot and overwrites it.
        double lostDamage = damages[firstIndex];
        lastIndex = MoveIndex(lastIndex);
        firstIndex = MoveIndex(firstIndex);
        damages[lastIndex] = damage;
        currentTotalDamage = currentTotalDamage + damage - lostDamage;

        UpdateCurrentDamageRate();
    }

    private int MoveIndex(int currentIndex)
    {
        if (currentIndex < sampePointsCount - 1)
        {
            return ++currentIndex;
        }

        return 0;
    }

    private void UpdateCurrentDamageRate()
    {
        // With 30 slots of 1 s and a running total of 300, the rate is 300 / 30 = 10 per second.
        playerData.CurrentDamageRate
            = currentTotalDamage / (samplePointDuration * sampePointsCount);
    }
}
