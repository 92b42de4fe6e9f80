/*
 * Root object that JsonUtility fills from a language file, whose JSON must hold an items array of
 * key and value pairs.
 */
using UnityEngine;

[System.Serializable]
public class LocalizationData
{
    public LocalizationItem[] items;
}
