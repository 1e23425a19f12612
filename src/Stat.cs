/*
 * Keeps a base value plus a list of modifiers. For example, base 10 with modifiers 5 and -2 gives
 * 13.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Stat
{
    [SerializeField] private int baseValue;

    public List<int> modifiers = new List<int>();

    public int GetValue() => baseValue + modifiers.Sum();

    public void AddModifier(int _modifier) => modifiers.Add(_modifier);

    /// <summary>
    /// Only the first equal entry goes, and a value never added leaves the list unchanged.
    /// </summary>
    public void RemoveModifier(int _modifier) => modifiers.Remove(_modifier);
}
