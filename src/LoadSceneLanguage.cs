/*
 * Holds one language's loading text and descriptions, which LoadScene copies in initLanguage.
 */
using UnityEngine;

public class LoadSceneLanguage : MonoBehaviour
{
    public string csLOADING = "Loading...";
    public string[] csDescription;
}
