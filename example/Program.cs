// The host's part: builds in code what the scenes and prefabs would hold, then starts the game.
// Arguments: the level (from 1) and the language index, as the menu would set them.
using System;
using UnityEngine;

// Builds each scene in code as a named builder in Application.levels, all sharing one DataManager
// whose level and language come from the two arguments. Loading Boot runs its scripts' Awake and
// Start, Play then steps coroutines until none remain, and the last loaded scene's name and
// objects are printed.
DataManager data = Make<DataManager>("DataManager");
data.gameObject.tag = "DataManager";
data.currentlevel = int.Parse(args[0]);
data.languageDataIndex = int.Parse(args[1]);
Application.levels["Boot"] = () => new[] { Make<LoadSceneEmpty>("Boot").gameObject };
Application.levels["LoadScene"] = () =>
{
    Camera camera = Make<Camera>("Camera");
    camera.gameObject.tag = "MainCamera";
    camera.orthographicSize = 5f;
    camera.aspect = 1.5f;
    LoadScene scene = Make<LoadScene>("LoadScene");
    scene.labelLoading = Make<tk2dTextMesh>("labelLoading");
    scene.bg = Make<tk2dSprite>("bg");
    scene.csDescription = new[] { "Tap to jump.", "Find the stars." };
    // The manager made above is in no scene's object list, because LoadLevel replaces
    // Application.objects with a builder's array, so the loading scene can reach it only through
    // this field.
    scene.DataManagerPrefab = data.gameObject;
    // The third language has one tip where csDescription has two, and the tests expect the scene's
    // own tips to be shown for it.
    scene.LanguageDataPrefab = new[] { Language("Loading...", "Tap to jump.", "Find the stars."),
        Language("Chargement...", "Touche pour sauter.", "Cherche la sortie."), Language("Cargando...", "Toca.") };
    return new[] { camera.gameObject, Make<tk2dTextMesh>("labelInfo").gameObject, scene.gameObject };
};
GameObject[] levels = { new GameObject("Level 1"), new GameObject("Level 2") };
// Both level names share one builder and the same two level prefabs.
Application.levels["GameScene Level 1"] = Application.levels["GameScene Level 2"] = () =>
{
    LoadGame game = Make<LoadGame>("LoadGame");
    game.DataManagerPrefab = data.gameObject;
    game.LevelPrefab = levels;
    return new[] { game.gameObject };
};

Application.LoadLevel("Boot");
Application.Play();
Console.WriteLine(Application.loadedLevelName);
foreach (GameObject o in Application.objects)
    Console.WriteLine("    " + o.name);

static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

static GameObject Language(string loading, params string[] tips)
{
    LoadSceneLanguage language = Make<LoadSceneLanguage>("Language");
    language.csLOADING = loading;
    language.csDescription = tips;
    return language.gameObject;
}
