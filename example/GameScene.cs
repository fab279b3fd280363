// The game scene, built as the Unity editor would build it: the project's own components with
// their fields wired, and blank placeholder objects where the art would be. Inactive objects
// serve as prefabs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.SceneUtils;

public static class GameScene
{
    public const string Name = "Game";

    public static void Build()
    {
        // The boat starts at (10, 1, 0), unturned, so Hit places things one unit ahead of it at
        // (10, 1, 1) until the boat moves or turns.
        var boat = Make("Boat", new Vector3(10, 1, 0)).AddComponent<Boat>();
        var go = boat.gameObject;
        boat.rb = go.AddComponent<Rigidbody>();
        go.AddComponent<BoxCollider>();
        boat.audio = go.AddComponent<AudioSource>();
        boat.intro = new AudioClip { name = "intro" };
        boat.DuringGame = new AudioClip { name = "DuringGame" };
        boat.obj = go;
        // Rotation is its own root object, made where the boat stands at this point; nothing here
        // moves it along with the boat.
        boat.Rotation = Make("Rotation", go.transform.position);
        boat.RotationRB = boat.Rotation.AddComponent<Rigidbody>();
        boat.LineGameobject = Make("Line", new Vector3(10, 1, -10));
        boat.Line = boat.LineGameobject.AddComponent<Rigidbody>();
        // Turned 90 degrees about x, the camera looks straight down from 22.42 above the water;
        // the MainCamera tag is how Camera.main finds it.
        boat.Cam = Make("Main Camera", new Vector3(10, 22.42f, -2));
        boat.Cam.tag = "MainCamera";
        boat.Cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        boat.Cam.AddComponent<Camera>();
        // Nine active objects, Character0 to Character8, all left at the origin.
        boat.postacie = Enumerable.Range(0, 9).Select(i => Make("Character" + i)).ToArray();
        // Prefab objects are inactive, so Named and Find never return them; only their clones,
        // which are active, can be found by name.
        boat.Teren = Prefab("Teren");
        boat.TerenPustynia = Prefab("TerenPustynia");
        boat.TerenUmarly = Prefab("TerenUmarly");
        // Boost and Coin carry a tag as well as a name, so Hit("Coin") can find the Coin prefab
        // and its clone has a collider for OnTriggerEnter.
        boat.Boosts = new[] { Prefab("Boost", "Boost"), Prefab("Coin", "Coin") };
        boat.Tips = new[] { Prefab("Tip") };
        // The index goes into each name but not into the tag, giving Crocodil0, Rock1, Rock2,
        // Piranha3, Rock4, Piranha5, Rock6, Rock7; Hit("Rock") takes the first inactive one in
        // creation order, Rock1.
        boat.Obstacles = new[] { "Crocodil", "Rock", "Rock", "Piranha", "Rock", "Piranha", "Rock", "Rock" }
            .Select((tag, i) => Prefab(tag + i, tag)).ToArray();
        boat.Knockdown = Prefab("Knockdown");
        // Instantiate copies components member by member, so every Knockdown clone keeps this same
        // boat reference.
        boat.Knockdown.AddComponent<Knockdown>().boat = boat;
        boat.coinParticle = Prefab("coinParticle");
        boat.disapareParticle = Prefab("disapareParticle");
        boat.ghostParticle = Prefab("ghostParticle");
        foreach (var particle in new[] { boat.coinParticle, boat.disapareParticle, boat.ghostParticle })
            particle.AddComponent<Destroy>();
        boat.animatorEnd = Make("Ending").AddComponent<Animator>();
        boat.animatorEnd.gameObject.AddComponent<Ending>().boat = boat;
        // Fill runs after every assignment above and fills only fields that are still null, so the
        // objects wired here are kept.
        Fill(boat);

        var control = Make("CameraControl").AddComponent<CameraControl>();
        control.cameraComp = control.gameObject.AddComponent<Camera>();
        control.currentMount = Make("Mount1", new Vector3(10, 5, -10)).transform;
        // No field keeps Mount2; a typed line can still reach it by name through Program's
        // Transform argument, which looks it up with Find.
        Make("Mount2", new Vector3(20, 8, 0)).transform.rotation = Quaternion.Euler(30, -90, 0);
        // This line reads boat.Main after Fill, so if Boat left that field null it is now the
        // placeholder named Main.
        control.mainMenu = boat.Main;

        var shop = Make("Shop").AddComponent<Shop>();
        shop.anim = shop.gameObject.AddComponent<Animator>();
        shop.anim.enabled = false;

        var cameraSwitch = Make("CameraSwitch").AddComponent<CameraSwitch>();
        cameraSwitch.objects = new[] { Make("View1"), Make("View2"), Make("View3") };
        // Only View1 stays active, so Find("View2") and Find("View3") throw until something
        // activates them.
        cameraSwitch.objects[1].SetActive(false);
        cameraSwitch.objects[2].SetActive(false);
        Fill(cameraSwitch);

        var questy = Make("Questy").AddComponent<Questy>();
        questy.mainScript = boat;
        Fill(questy);

        var menuUI = Make("SceneAndURLLoader");
        // The menu UI stays inactive, so PauseMenu.Awake, which caches the Canvas, waits until
        // SetActive(true) is called on this object.
        menuUI.SetActive(false);
        menuUI.AddComponent<Canvas>();
        menuUI.AddComponent<SceneAndURLLoader>();
        menuUI.AddComponent<PauseMenu>();
        Make("MenuSceneLoader").AddComponent<MenuSceneLoader>().menuUI = menuUI;

        Make("LevelReset").AddComponent<LevelReset>();
        // The 20 by 1 by 20 box centred at (10, -1, 0) spans x 0 to 20 and z -10 to 10, and its
        // top face lies at y -0.5.
        Make("Ground", new Vector3(10, -1, 0)).AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
        var target = Make("Target", new Vector3(0, 1, 0)).AddComponent<PlaceTargetWithMouse>();
        target.setTargetOn = Make("TargetGroup");
        Make("Follower").AddComponent<move>().Gracz = go;
        Make("Body").AddComponent<Rigidbody>().gameObject.AddComponent<force>();
    }

    // Puts the prefab with that tag just ahead of the boat and lets the boat meet it, as the
    // physics engine's trigger would.
    public static GameObject Hit(string tag)
    {
        var boat = Find("Boat").transform;
        // First throws if no inactive root object has that tag; Hit("Tip") fails this way, because
        // Tip was made without a tag and stays Untagged.
        var prefab = SceneManager.GetActiveScene().GetRootGameObjects().First(o => o.tag == tag && !o.activeSelf);
        var thing = Object.Instantiate(prefab, boat.position + boat.forward, Quaternion.identity);
        // The message goes to every script on the boat that has an OnTriggerEnter method and
        // passes the clone's BoxCollider; distance and overlap are never checked.
        boat.gameObject.SendMessage("OnTriggerEnter", thing.GetComponent<Collider>());
        return thing;
    }

    // The active objects of that name, or clones of it.
    public static IEnumerable<GameObject> Named(string name)
    {
        // Only exact names and single clones match: a clone of a clone, named
        // "Coin(Clone)(Clone)", is not found as Coin.
        return SceneManager.GetActiveScene().GetRootGameObjects()
            .Where(o => o.activeSelf && (o.name == name || o.name == name + "(Clone)"));
    }

    /// <summary>
    /// Matches come in creation order, so the first object made with that name wins.
    /// </summary>
    public static GameObject Find(string name) => Named(name).FirstOrDefault() ?? throw new System.ArgumentException("no object " + name);

    static GameObject Make(string name, Vector3 position = default)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        return go;
    }

    // Tagged prefabs are things that the boat can meet, so they have colliders.
    static GameObject Prefab(string name, string tag = null)
    {
        var go = Make(name);
        // Deactivated straight after creation, a prefab's scripts never get Awake or OnEnable; its
        // clones get them when instantiated.
        go.SetActive(false);
        if (tag == null) return go;
        go.tag = tag;
        go.AddComponent<BoxCollider>();
        return go;
    }

    // Blank placeholders, named after their fields, for what the scene leaves to the art.
    static void Fill(Component script)
    {
        // GetFields returns public fields only, and value-type fields are never null, so they are
        // skipped, as are arrays and any type that is neither a GameObject nor a Component.
        foreach (var field in script.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(script) == null))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, Make(field.Name));
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
                field.SetValue(script, Make(field.Name).AddComponent(field.FieldType));
        }
    }
}
