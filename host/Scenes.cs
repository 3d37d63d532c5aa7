// The host's part of the engine: builds each scene's objects in code, where the engine would load
// its scene files. Build indices as in StaticManager: 0 splash, 1 menu, 2 game, 3 editor.
using System;
using System.Linq;
using UnityEngine;

static class Scenes
{
    public static void Build(int index)
    {
        // Any other index prints a message and builds nothing, leaving the scene empty.
        if (index == 0) Splash();
        else if (index == 1) Menu();
        else if (index == 2) Game();
        else if (index == 3) Editor();
        else Engine.Print("[host] no scene " + index);
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        // The parent is set before the position, and the position setter stores the offset from
        // the parent, so the x, y and z arguments are always world coordinates.
        go.transform.parent = parent?.transform;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    // Adds a component and fills its empty art fields with blank placeholders named after them.
    static T Add<T>(GameObject go) where T : Component
    {
        var c = go.AddComponent<T>();
        // Only public fields of a MonoBehaviour that are still null and have one of the four asset
        // types get a placeholder. Each is made through that type's one-string constructor, with
        // the field's name as the asset name.
        if (c is MonoBehaviour)
            foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(c) == null))
                if (f.FieldType == typeof(Texture) || f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Material) || f.FieldType == typeof(GUISkin))
                    f.SetValue(c, Activator.CreateInstance(f.FieldType, f.Name));
        return c;
    }

    /// <summary>
    /// A field name that does not exist makes GetField return null, so the call throws.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

    static void Splash()
    {
        var splash = Make("Splash");
        Add<GUITexture>(splash);
        Add<PictureLoop>(splash);
    }

    static void Menu()
    {
        var camera = Make("Main Camera", 0, 1, -10);
        camera.tag = "MainCamera";
        Add<MainMenuScript>(Make("Menu")).gameCamera = Add<Camera>(camera);
        var gender = Add<GenderSelect>(Make("GenderSelect"));
        gender.maleModel = Make("MaleModel", 2, 0, 0, gender.gameObject);
        gender.femaleModel = Make("FemaleModel", 2, 0, 0, gender.gameObject);
        // The female model starts inactive, so only the male model is shown at first.
        gender.femaleModel.SetActive(false);
        Add<Animation>(Make("LeftBB", -5, 3, 5));
        Add<Animation>(Make("RightBB", 5, 3, 5));
    }

    static void Game()
    {
        var camera = Make("Camera", 0, 2.4f, -4);
        camera.tag = "MainCamera";
        var lens = Add<Camera>(camera);
        Add<AudioSource>(camera);
        Add<LevelMusic>(camera);
        Add<SkyboxController>(camera);
        Add<SpectrumAnalyzer>(camera).spectrumScale = 50;
        Add<AudioVideoScript>(camera).gameCamera = lens;
        // The board is a child of the camera. The camera stands at (0, 2.4, -4), so world (0, 7,
        // 0) is stored as the local offset (0, 4.6, 4) and follows the camera.
        Add<InGameMenu>(Make("IngameMenyBoard", 0, 7, 0, camera));

        var audio = Make("AudioController");
        Add<AudioSource>(audio);
        Add<AudioController>(audio);
        var gameOver = Make("GameOver");
        Add<GameOver>(gameOver);
        Add<BetaLevelSwap>(gameOver);
        var cover = Make("SceneCover");
        // An alpha of 0 makes the cover start fully transparent.
        Add<GUITexture>(cover).color = new Color(0, 0, 0, 0);
        Add<SceneCover>(cover).fadeTimer = 2;
        var winAndLose = Make("WinAndLose");
        Add<GUITexture>(winAndLose).color = new Color(0.5f, 0.5f, 0.5f, 0);
        Add<WinAndLose>(winAndLose).fadeTimer = 2;

        // Both models stand on the middle lane; the collider reaches the risen blocks of that lane only.
        foreach (var name in new[] { "PlayerM", "PlayerF" })
        {
            var player = Make(name, 0, 0, 1);
            player.tag = "Player";
            Make(name == "PlayerM" ? "MaleMesh" : "FemaleMesh", 0, 0, 1, player);
            // The box collider is the position plus or minus half the scale, so the player spans x
            // -0.4 to 0.4, y -0.6 to 0.6 and z 0.6 to 1.4.
            player.transform.localScale = new Vector3(0.8f, 1.2f, 0.8f);
            Add<GenSelect>(player);
            Add<PlayerController>(player).movementEnabled = true;
            Add<Rigidbody>(player);
            Add<Collider>(player);
            Add<Animation>(player);
        }

        var level = Make("Level");
        var spawning = Add<BlockSpawning>(level);
        // Each public field ending in "Holder" gets its own empty child of Level, named after the
        // field.
        foreach (var f in typeof(BlockSpawning).GetFields().Where(f => f.Name.EndsWith("Holder")))
            f.SetValue(spawning, Make(f.Name, parent: level));
        // Each pair is a prefab field and an optional extra script, where null means none. Every
        // block also gets BlockLerp and a collider.
        foreach (var (field, script) in new (string, Type)[] { ("xBlock", null), ("spawnBlock", null), ("goalBlock", typeof(GoalBlock)),
            ("jumpBlock", typeof(JumpBlock)), ("boostBlock", typeof(BoostBlock)), ("coinBlock", null),
            ("doubleBlock", typeof(BlockadeBlocks)), ("trippleBlock", typeof(BlockadeBlocks)), ("holeBlock", typeof(HoleBlock)) })
        {
            var block = Make(field);
            Add<BlockLerp>(block);
            Add<Collider>(block);
            if (script != null) block.AddComponent(script);
            if (field == "coinBlock")
            {
                // The pickup sits one unit above the block at half size. Because it is a trigger,
                // touching it raises OnTriggerEnter instead of OnCollisionEnter.
                var pickup = Make("LP", 0, 1, 0, block);
                pickup.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                Add<Collider>(pickup).isTrigger = true;
                Add<LPCollect>(pickup);
            }
            // Prefab takes the block and its children out of the scene list. They get no Awake,
            // Start or Update and are only used as templates for copies.
            Set(spawning, field, Engine.Prefab(block));
        }
        // Each street prefab has a house 4 units to the left and a billboard 4 units to the right
        // of its root.
        foreach (var street in new[] { "streetA", "streetB", "streetC", "streetD", "streetE" })
        {
            var root = Make(street);
            var house = Make("House", -4, 1, 0, root);
            Add<Renderer>(house);
            Add<HouseTextureRandomizer>(house);
            var billboard = Make("Billboard", 4, 2, 0, root);
            Add<Renderer>(billboard);
            Add<BillboardTextureRandomizer>(billboard);
            Set(spawning, street, Engine.Prefab(root));
        }

        var countdown = Add<CountdownTimer>(Make("Countdown"));
        countdown.red = Add<Halo>(Make("RedLight", -1, 3, 3)).gameObject;
        countdown.yellow = Add<Halo>(Make("YellowLight", 0, 3, 3)).gameObject;
        countdown.green = Add<Halo>(Make("GreenLight", 1, 3, 3)).gameObject;
        var counter = Make("LPCounter");
        Add<GUIcontroller>(counter).lpCounter = Add<GUIText>(counter);
        // The four bars are tagged c1 to c4 and stand at x 6 with z 4, 8, 12 and 16.
        for (int i = 1; i <= 4; i++)
        {
            var bar = Make("Bar" + i, 6, 0, 4 * i);
            bar.tag = "c" + i;
            bar.transform.localScale = new Vector3(1, 30.3005f, 1);
        }
    }

    static void Editor()
    {
        var master = Make("Master");
        Add<GUIMaster>(master);
        Add<SaveToFile>(master);
        Add<LoadAFile>(master);
        var holder = Make("BlockHolder");
        var generator = Add<BlockGeneration>(Make("Generator"));
        var camera = Make("Main Camera", 0, 20, 0);
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        var selection = Add<BlockSelection>(camera);
        // The generator and the selection script share one holder object.
        generator.blockHolder = selection.blockHolder = holder;
        // Each letter names a prefab: 'x' gives "xBlock". The same object is stored in the
        // generator as a prefab, removed from the scene, and also in the selection script's field
        // of the same name.
        foreach (var type in "xdtjbcsgh")
        {
            var block = Make(type + "Block");
            Add<BlockEdit>(block);
            Add<Halo>(block).enabled = false;
            Add<Collider>(block);
            Set(generator, type + "Block", Engine.Prefab(block));
            Set(selection, type + "Block", block);
        }
    }
}
