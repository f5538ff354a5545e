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
