/*
 * A plain data component with flags, a hit sound name and an item type for other scripts to read;
 * it has no behavior of its own.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class ItemInfo : MonoBehaviour
{
    public bool block;
    public string soundOnHit;
    public ItemType itemType;
    public bool isDestroy;
    public bool isHuman;
}
