using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forwards every ILimitedObject member to limitedScript, which must implement that interface.
/// </summary>
public class ObjectLimiter : MonoBehaviour, ILimitedObject
{
    public MonoBehaviour limitedScript;
    private ILimitedObject _limitedObject;

    public ILimitedObject limitedObject
    {
        get
        {
            // Cast once and cached, so changing limitedScript later has no effect after first use.
            if(_limitedObject == null)
            {
                // Throws an InvalidCastException if limitedScript does not implement
                // ILimitedObject; a null field stays null and is cast again each time.
                _limitedObject = (ILimitedObject) limitedScript;
            }
            return _limitedObject;
        }
    }

    /// <summary>
    /// No list of its own; reads and writes go straight to the wrapped object.
    /// </summary>
    public List<GameObject> listObj { get { return limitedObject.listObj; } set { limitedObject.listObj = value; } }

    /// <summary>
    /// Установить лимит объектов
    /// </summary>
    public void Set()
    {
        limitedObject.Set();
    }

    /// <summary>
    /// Установить лимит объектов
    /// </summary>
    /// <param name="_count">new limit</param>
    public void Set(int _count)
    {
        limitedObject.Set(_count);
    }

    /// <summary>
    /// Очистить все установки
    /// </summary>
    public void ClearSet()
    {
        limitedObject.ClearSet();
    }

    /// <summary>
    /// Создать алгоритм по лимитированию для exe или editor
    /// </summary>
    public void Spawn()
    {
        limitedObject.Spawn();
    }

    /// <summary>
    /// Создать алгоритм по лимитированию для exe или editor
    /// </summary>
    /// <param name="_count">new limit</param>
    public void Spawn(int _count)
    {
        limitedObject.Spawn(_count);
    }

    /// <summary>
    /// Очиcтить алгоритм по лимитированию для exe или editor
    /// </summary>
    public void ClearSpawn()
    {
        limitedObject.ClearSpawn();
    }
}

/// <summary>
/// Serializable so arrays of Text can be edited inside other inspector lists.
/// </summary>
[System.Serializable]
public class TextArray
{
    public Text[] texts;
}
