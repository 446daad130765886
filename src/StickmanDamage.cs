using System;

[Serializable]
public class StickmanDamage
{
    public double amount;
    public bool notCountInDamageRate;
}
