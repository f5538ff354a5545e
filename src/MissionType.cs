using UnityEngine;

/// <summary>
/// Order matters for serialized fields; append new missions rather than inserting.
/// </summary>
public enum MissionType
{
    None, CrushObject, CollectCoint, SearchingLevel, CrushAnimal, CrushEnemys, CrushHuman, TurnRight, TurnLeft
}
