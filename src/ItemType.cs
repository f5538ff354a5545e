/*
 * Item categories; Barrel is the only one, with value 0.
 */
using UnityEngine;

public enum ItemType
{
    Barrel
}
