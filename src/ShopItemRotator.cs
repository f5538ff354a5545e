/// <summary>
/// Turns a shop item while the shop shows it as the current one.
/// </summary>
public class ShopItemRotator : Rotator
{
    public void SetRotatorEnabled(bool isEnabled)
    {
        enabled = isEnabled;
    }
}
