using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The set of objects this instance limits; implementers decide whether null is allowed.
/// </summary>
public interface ILimitedObject
{
    List<GameObject> listObj { get; set; }

    /// <summary>
    /// Установить лимит объектов
    /// </summary>
    void Set();

    /// <summary>
    /// Установить лимит объектов
    /// </summary>
    /// <param name="_count">new limit</param>
    void Set(int _count);

    /// <summary>
    /// Очистить все установки
    /// </summary>
    void ClearSet();

    /// <summary>
    /// Создать алгоритм по лимитированию для exe или editor
    /// </summary>
    void Spawn();

    /// <summary>
    /// Создать алгоритм по лимитированию для exe или editor
    /// </summary>
    /// <param name="_count">new limit</param>
    void Spawn(int _count);

    /// <summary>
    /// Очиcтить алгоритм по лимитированию для exe или editor
    /// </summary>
    void ClearSpawn();
}
