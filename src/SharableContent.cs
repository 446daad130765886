/// <summary>
/// A message the player can share.
/// </summary>
public class SharableContent
{
    public string Message { get; set; }
}
