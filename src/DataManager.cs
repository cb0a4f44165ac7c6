using UnityEngine;

/// <summary>
/// Holds the level to play (from 1) and the language, which the loading and game scenes read.
/// </summary>
public class DataManager : MonoBehaviour
{
    public int currentlevel;
    public int languageDataIndex;
}
