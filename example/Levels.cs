/*
 * Builds each level's scene in code. Register maps three level names to builders in Host.levels,
 * and Host.Frame runs the named builder at the end of the frame in which Application.LoadLevel
 * asked for it, after emptying the scene. Each new GameObject adds itself to Host.objects, so
 * constructing one puts it in the scene; the builders then fill the scripts' public fields with
 * the objects they need.
 */
using UnityEngine;

/// <summary>
/// Builds the three levels in code, wiring the scripts' public fields as the editor would.
/// </summary>
public static class Levels {

    /// <summary>
    /// Has to run before the first frame that loads a level, since Host.Frame looks the name up in
    /// Host.levels; running it again just replaces the same three entries.
    /// </summary>
    public static void Register () {
        Host.levels["Menu"] = Menu;
        Host.levels["Main"] = MainLevel;
        Host.levels["High Score"] = HighScore;
    }

    static void Menu () {
        MainCamera();
        MenuGUI menu = new GameObject("Menu").AddComponent<MenuGUI>();
        menu.instructions = Sprite("Instructions", 0f);
        menu.credits = Sprite("Credits", 0f);
        menu.controlsButtonSkin = new GUISkin();
        menu.playButtonSkin = new GUISkin();
        menu.creditsButtonSkin = new GUISkin();
    }

    static void MainLevel () {
        GameObject camera = MainCamera();
        camera.AddComponent<AudioScript>();
        TrackerCheck check = camera.AddComponent<TrackerCheck>();
        check.player = Body("Player", "Player", 0f);
        check.player.AddComponent<PlatformCharacterController>();
        check.tracker = Sprite("Tracker", 4.5f);
        Body("Destroyer", "Untagged", -7f).AddComponent<DestroyerScript>();
        Body("BackgroundSky", "BackgroundSky", 0f);
        Body("DoNotDestroy", "DoNotDestroy", 0f);

        // The platform prefab is an asset, not part of the scene.
        GameObject platform = Body("Platform", "Untagged", 0f);
        platform.AddComponent<PlatformRotate>();
        platform.AddComponent<AudioSource>();
        platform.AddComponent<SpriteRenderer>();
        // Taken out of Host.objects, the template gets no Awake, Start or Update and is neither
        // printed nor found by name; the spawner still holds it, and copies that Instantiate makes
        // from it are named "Platform(Clone)" and do enter the scene.
        Host.objects.Remove(platform);
        GameObject spawner = new GameObject("Spawner");
        spawner.transform.position = new Vector3(0f, 7f, 0f);
        spawner.AddComponent<SpawnerScript>().obj = new GameObject[] { platform };

        GameObject text = new GameObject("High Score Text");
        text.AddComponent<HighScoreText>().highScore = text.AddComponent<GUIText>();
    }

    static void HighScore () {
        HighScoreManager manager = new GameObject("High Score Manager").AddComponent<HighScoreManager>();
        manager.spots = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // For i = 0 this makes "Spot1", "Spot1 Name" and "Spot1 Score"; the tests find the
            // texts by these names.
            manager.spots[i] = new GameObject("Spot" + (i + 1));
            SpotFill spot = manager.spots[i].AddComponent<SpotFill>();
            spot.Name = new GameObject("Spot" + (i + 1) + " Name").AddComponent<GUIText>();
            spot.Score = new GameObject("Spot" + (i + 1) + " Score").AddComponent<GUIText>();
        }
    }

    static GameObject MainCamera () {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        return camera;
    }

    static GameObject Sprite (string name, float y) {
        GameObject sprite = new GameObject(name);
        sprite.transform.position = new Vector3(0f, y, 0f);
        sprite.AddComponent<SpriteRenderer>();
        return sprite;
    }

    // An object that 2D physics would see, with a Collider2D.
    static GameObject Body (string name, string tag, float y) {
        GameObject body = new GameObject(name) { tag = tag };
        body.transform.position = new Vector3(0f, y, 0f);
        body.AddComponent<Collider2D>();
        return body;
    }
}
