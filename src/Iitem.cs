/// <summary>
/// Abstract set of shop item fields: a price, purchase and may-buy flags, a display name and two
/// level values.
/// </summary>
public abstract class IItem 
{
    public int level;
    public int cost;
    public bool bought;
    public string name;
    public bool isCanBuy;
    public int itemLevel; 
}
