// Stand-in for 2D Toolkit (tk2d): only the members LoadScene calls. In place of the renderer,
// Commit() writes the text on the console.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
    public void Commit() { Debug.Log(gameObject.name + ": " + text); }
}

public class tk2dSprite : MonoBehaviour
{
    public Vector3 scale;
}
