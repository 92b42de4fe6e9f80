/*
 * One translation entry: key names the text and value is what is displayed for the current
 * language.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LocalizationItem 
{
    public string key;
    public string value;
}
