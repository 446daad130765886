/*
 * A Dice whose HappeningChance is 0 until the player has killed minKillsCount stickmen; after that
 * it is the base chance times mobileFactor.
 */
using UnityEngine;

public class DebrisDice : Dice
{
    [Header("Option")]
    [SerializeField]
    private int minKillsCount = 10;

    [SerializeField]
    private float standaloneFactor = 1f;

    [SerializeField]
    private float mobileFactor = 1f;

    /*******************************************/

    private PlayerData playerData;

    /*******************************************/

    private float GetFactor()
    {
        return mobileFactor;
    }

    public override float HappeningChance
    {
        get
        {
            // Player data is fetched here as well as in Awake, so a read that comes before Awake
            // still works.
            if (playerData == null)
            {
                playerData = Entry.Instance.playerDataObject.Data;
            }

            if (playerData.StickmanKilledCount < minKillsCount)
            {
                return 0f;
            }

            // A base chance of 0.2 with a factor of 1.5 gives 0.3.
            return base.HappeningChance * GetFactor();
        }
    }

    public void Awake()
    {
        playerData = Entry.Instance.playerDataObject.Data;
    }
}
