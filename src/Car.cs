using UnityEngine;

/// <summary>
/// Implemented by each car so racers can be identified and killed through one type.
/// </summary>
public interface CarControl
{
    int racerId { get; set; }
    void Death();
}

/// <summary>
/// None is the default value of an unset field.
/// </summary>
public enum CarState
{
    None, Attack, Wait, Break, Death
}

/// <summary>
/// One car of the car list. upgradesLevels holds the levels of health, top speed and handling.
/// </summary>
public class Car : IItem
{
    public float maxHealth;
    public int[] upgradesLevels = new int[3];

    public Car(int level, float maxHealth, bool bought, string name, bool isCanBuy, int itemLevel)
    {
        this.level = level;
        this.maxHealth = maxHealth;
        this.bought = bought;
        this.name = name;
        this.isCanBuy = isCanBuy;
        this.itemLevel = itemLevel;
    }
}
