/*
 * Monster kinds; None is 0, so an unset field means None.
 */
using UnityEngine;

public enum MonsterType
{
    None, Zilla, Kong, Zombie
}
