// The host's part of the game: what the editor's scenes hold (objects, their scripts and the inspector values that
// the code needs and does not set itself), built in code for the engine stand-in. Missing art is a blank placeholder.
using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
    // Each button gets its own column and row of the 800 x 1280 screen, so that a tap hits only it.
    const int places = 64;
    /// <summary>
    /// Index of the next GUITexture that Place lays out. Begin sets it back to zero, so each scene
    /// starts again at the first cell. After 64 textures in one scene, the cells repeat.
    /// </summary>
    static int place;

    /// <summary>
    /// Twelve ids, handed to the kept OBMENOInApps object as its allSkus.
    /// </summary>
    public static readonly string[] productIds = { "noads", "unlockallbikes", "coins50000", "coins100000", "coins150000", "coins200000",
        "coins300000", "product7", "product8", "product9", "product10", "product11" };

    // Registers the scenes, makes the objects kept across loads (once) and opens the first scene.
    public static void Start(string scene)
    {
        Register();
        if (!OBMENOInApps.Instance)
        {
            GameObject inApps = new GameObject("InApps");
            inApps.AddComponent<OBMENOInApps>().allSkus = productIds;
            inApps.AddComponent<OBMENOInAppManager>();
            Object.DontDestroyOnLoad(inApps);
            GameObject popUp = new GameObject("OTPopUp");
            // Kept inactive, so GameObject.Find does not return it until something activates it.
            popUp.SetActive(false);
            Object.DontDestroyOnLoad(popUp);
            Engine.AddResource("OTPopUp", popUp);
        }
        Engine.Open(scene);
    }

    public static void Register()
    {
        Engine.AddScene("Loading", () => { Begin(); Make<Loading>(); Make<loadRotater>(); });
        Engine.AddScene("menuIntro", () => { Begin(); Make<MenuIntro>(); Box(new GameObject("taptocontinue"), 400, 150); });
        Engine.AddScene("Menu", () =>
        {
            Begin();
            Menu menu = Make<Menu>();
            Make<ScreenResolution>();
            // The mute script's object also gets a GUITexture, which Place puts in a cell of its
            // own.
            Place(Make<mute>().gameObject.AddComponent<GUITexture>());
            Make<SelectRandomCar>();
            Make<RotateCar>().ySpeed = 20;
            Make<RotateAroundCamera>().transform.position = new Vector3(0, 5, -10);
            Make<RotateObjectMenu>().speed = 30;
            // The four menu buttons share row 1200, 150 pixels apart. Each 120-wide box reaches 60
            // pixels either side of its x, so 100 covers 40 to 160 and 250 covers 190 to 310, with
            // no overlap.
            Box(menu.Lb, 100, 1200);
            Box(menu.Ach, 250, 1200);
            Box(menu.Mg, 400, 1200);
            Box(new GameObject("NoAds"), 550, 1200);
        });
        Engine.AddScene("Settings", () => { Begin(); Make<Settings>(); Fade(); });
        Engine.AddScene("Store", () =>
        {
            Begin();
            StorePage store = Make<StorePage>();
            store.ScreenWidth = 800;
            store.ScreenHeight = 1280;
            Make<JStore>();
            Fade();
        });
        Engine.AddScene("carSelection", () => { Begin(); Make<CarSelection>(); Make<RotateObject>(); Fade(); });
        Engine.AddScene("ModeSlection", () => { Begin(); Make<ModeSelection>(); Fade(); });
        Engine.AddScene("ThemeSelection", () =>
        {
            Begin();
            ThemeSelction themes = Make<ThemeSelction>();
            themes.ScreenWidth = 800;
            themes.ScreenHeight = 1280;
            Fade();
        });
        Engine.AddScene("Ingame", Ingame);
        Engine.AddScene("Gameover", () => { Begin(); Make<GameWin>(); Fade(); });
    }

    static void Ingame()
    {
        GameObject camera = Begin();
        Timer timer = Make<Timer>();
        timer.minute = 2;
        timer.seconds = 0;
        PlayArea area = Make<PlayArea>();
        area.gameObject.AddComponent<Animator>();
        area.minSpeed = 1;
        PlayerCar car = Make<PlayerCar>();
        // AICar.OnCollisionEnter checks for this tag before taking health away.
        car.gameObject.tag = "Player";
        Body(car.gameObject, false);
        camera.AddComponent<SmoothFollow1>().target = car.transform;
        Make<HudText>();
        Make<GamePause>();
        Make<GameManager>();
        Make<WheelRotate>();
        Body(Make<ObstaclesSpawn>().gameObject, true);
        foreach (Type type in new[] { typeof(AICar2), typeof(AICar3), typeof(AICar4), typeof(AICar5) })
        {
            // Each traffic car's object is named after its type, for example AICar2, so the host's
            // hit and show commands can find it by that name.
            GameObject traffic = Body(Make(type, type.Name).gameObject, false);
            // Substring(5) keeps what follows the first five letters, so AICar2 gives
            // OverTakeTrigger2. It is a trigger collider parented to that car.
            GameObject overTake = Body(new GameObject("OverTakeTrigger" + type.Name.Substring(5)), true);
            overTake.tag = "OverTakeTrigger";
            overTake.transform.parent = traffic.transform;
        }
        AIChash chase = Make<AIChash>("ChaseCar");
        chase.gameObject.tag = "ChaseCar";
        // Starts 100 units behind the origin on z. AIChash.Update moves it along its forward axis
        // only while PlayArea reports the game as started.
        chase.transform.position = new Vector3(0, 0, -100);
        Body(chase.gameObject, false);
        new GameObject("BgSoundPlayarea");
        new GameObject("BgSoundPlayareaJungle");
        Body(new GameObject("border"), false).tag = "border";
        Body(new GameObject("targetBack"), false);
    }

    // Every scene has a main camera.
    static GameObject Begin()
    {
        // Every scene's Place cells start from the first one again.
        place = 0;
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    /// <summary>
    /// The object is named after the script's type unless a name is given, so the host reaches a
    /// script's object by its class name, for example Menu.
    /// </summary>
    static T Make<T>(string name = null) where T : MonoBehaviour { return (T)Make(typeof(T), name ?? typeof(T).Name); }

    static Component Make(Type type, string name)
    {
        Component script = new GameObject(name).AddComponent(type);
        // Wire runs after AddComponent has built the script, so values set by the script's own
        // field initializers are already in place when Wire looks at them.
        Wire(script);
        return script;
    }

    // The full-screen black page that BgFade fades in.
    static void Fade() { Make<BgFade>().gameObject.AddComponent<GUITexture>(); }

    static GameObject Body(GameObject go, bool trigger)
    {
        go.AddComponent<Collider>().isTrigger = trigger;
        return go;
    }

    // A collider that the camera's rays hit at these screen pixels.
    static void Box(GameObject go, float x, float y)
    {
        go.transform.position = new Vector3(x, y, 0);
        Body(go, false).GetComponent<Collider>().size = new Vector3(120, 80, 1);
    }

    // Wires the script's empty fields as the scene would: a child named after the field for each object (ten for an
    // array), a blank placeholder for each texture or sound, a new GUIStyle. allTextures the scripts fill themselves.
    static void Wire(Component script)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            // Skips allTextures and every field that is neither a UnityEngine.Object nor a
            // GUIStyle, such as numbers, strings and bools; these keep the script's own values.
            if (f.Name == "allTextures" || !(typeof(Object).IsAssignableFrom(type) || type == typeof(GUIStyle))) continue;
            if (!f.FieldType.IsArray)
            {
                // A single field is filled only while it is null, so a reference the script set
                // itself is left alone.
                if (f.GetValue(script) == null) f.SetValue(script, Part(script, type, f.Name));
                continue;
            }
            // An array field is always replaced, even when already set, by ten parts named with an
            // index: a field called slots gets slots0 to slots9.
            Array parts = Array.CreateInstance(type, 10);
            for (int i = 0; i < parts.Length; i++) parts.SetValue(Part(script, type, f.Name + i), i);
            f.SetValue(script, parts);
        }
    }

    static object Part(Component owner, Type type, string name)
    {
        if (type == typeof(GUIStyle)) return new GUIStyle();
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
        {
            // Textures, clips and other assets become a new, empty instance named after the field.
            // A Texture field gets a Texture2D.
            Object placeholder = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type);
            placeholder.name = name;
            return placeholder;
        }
        // Anything else lives on a child object of the script's object, named after the field. A
        // GameObject field gets that child, a Transform field its transform, and any other
        // component field a new component added to it.
        GameObject go = new GameObject(name);
        go.transform.parent = owner.transform;
        if (type == typeof(GameObject)) return go;
        if (type == typeof(Transform)) return go.transform;
        Component part = go.AddComponent(type);
        if (part is GUITexture) Place((GUITexture)part);
        return part;
    }

    static void Place(GUITexture texture)
    {
        // The cell's centre as a fraction of the screen, on the diagonal. The first texture gets
        // (0 + 0.5) / 64 = 0.0078, which on 800 x 1280 is pixel (6.25, 10). The second gets 1.5 /
        // 64, which is (18.75, 30). Cells are thus 12.5 pixels apart across and 20 down.
        float at = (place++ % places + 0.5f) / places;
        texture.transform.position = new Vector3(at, at, 0);
        // Scale zero leaves GetScreenRect only the pixelInset. Each button is then a 10 x 10
        // square around its cell's centre, for example x 1.25 to 11.25 for the first, so
        // neighbouring cells never overlap.
        texture.transform.localScale = new Vector3(0, 0, 0);
        texture.pixelInset = new Rect(-5, -5, 10, 10);
    }
}
