using System;
using UnityEngine;

/// <summary>
/// The stickman's health: takes the player's damage until it dies, and counts the kill.
/// </summary>
public class StickmanManager : MonoBehaviour
{
    [SerializeField]
    private Stickman stickman;
    [SerializeField]
    private double maxHealth = 1000;

    /***************************************/

    public static event Action<StickmanDamage, double> OnTakeDamage;

    public double CurrentHealth { get; private set; }
    public double CurrentMaxHealth { get; private set; }

    /***************************************/

    public void Awake()
    {
        CurrentMaxHealth = maxHealth;
        CurrentHealth = maxHealth;
    }

    /// <summary>
    /// True while the stickman lives; when not, and verbose, says why.
    /// </summary>
    public bool IsDamagable(bool verbose)
    {
        if (!stickman.DiedFlag)
        {
            return true;
        }

        if (verbose)
        {
            Debug.Log("The stickman is dead and takes no damage");
        }
        return false;
    }

    public void TakeDamage(StickmanDamage damage)
    {
        if (!IsDamagable(true))
        {
            return;
        }

        double taken = Math.Min(damage.amount, CurrentHealth);
        CurrentHealth -= taken;
        OnTakeDamage?.Invoke(damage, taken);

        if (CurrentHealth <= 0)
        {
            stickman.Die();
            Entry.Instance.playerDataObject.Data.StickmanKilledCount++;
        }
    }
}
