// The host's part that Unity plays: builds each scene in code, runs frames and reads typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Takes the place of Unity's scene files and input. Build, set as Engine.buildScene, wires each
/// scene's objects and script fields by hand when a loaded scene is built at the end of a frame,
/// and typed commands then drive the frames.
/// </summary>
static class Player {
    /// <summary>
    /// First throws when no object has that name. Inactive objects count, and with two of one name
    /// the earlier built wins.
    /// </summary>
    static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to it: Bottle1 sits at local
    /// (-1, 3) under Bar.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true) {
        GameObject o = new GameObject(name) { activeSelf = active };
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    // A blank placeholder: the sprites and clips have no art, only their names.
    static T Art<T>(string name) where T : UnityEngine.Object, new() { return new T { name = name }; }

    static Image Img(string name, GameObject parent = null, string sprite = null) {
        Image image = Obj(name, 0, 0, parent).AddComponent<Image>();
        image.sprite = sprite == null ? null : Art<Sprite>(sprite);
        return image;
    }

    /// <summary>
    /// Fields are set after AddComponent has already sent Awake, but Start waits for the next
    /// Engine.Frame, so Start sees the wiring and Awake does not.
    /// </summary>
    static void Build(string scene) {
        switch (scene) {
        case "menu":
            GameObject menu = Obj("Menu");
            menu.AddComponent<AudioSource>();
            Image imgSound = Img("imgSound", menu, "SoundOn");
            imgSound.gameObject.AddComponent<Animator>().Play("idleSound");
            StartGame start = menu.AddComponent<StartGame>();
            start.imgSound = imgSound;
            start.SoundOn = imgSound.sprite;
            start.SoundOff = Art<Sprite>("SoundOff");
            start.package = "com.example.bartender";
            break;
        case "gameplay":
            Obj("Camera", 0, 0).AddComponent<Camera>();
            GameObject bar = Obj("Bar");
            WineController wine = bar.AddComponent<WineController>();
            wine.myTranform = new List<Transform>();
            wine.wine = new List<Sprite>();
            wine.explainWine = new List<string> { "Red wine: dry and dark.", "White wine: light and cold.", "Rose wine: sweet and pink." };
            // Index i of myTranform, wine and explainWine belongs to one bottle, so TakeWine 1 in
            // the tests expects Bottle1, wine1 and the second line.
            for (int i = 0; i < 3; i++) {
                wine.myTranform.Add(Obj("Bottle" + i, -3 + 2 * i, 3, bar).transform);
                wine.wine.Add(Art<Sprite>("wine" + i));
            }
            wine.txtWine = Obj("txtWine", 0, 4, bar).AddComponent<Text>();
            // CocRuou starts inactive, so CountWine under it prints off until CocRuou is turned
            // on.
            wine.CocRuou = Obj("CocRuou", 2, 0, bar, false);
            wine.CountWine = Img("CountWine", wine.CocRuou);
            wine.CountWine.fillAmount = 0;

            GameObject waiter = Obj("Waiter");
            waiter.AddComponent<Animator>().Play("idle");
            WaiterController w = waiter.AddComponent<WaiterController>();
            w.righHand = Obj("righHand", 0, 0, waiter).transform;
            w.righHand.eulerAngles = new Vector3(0, 0, 155);
            w.KhopNoi = Obj("KhopNoi", 0, 0, w.righHand.gameObject).transform;
            w.KhopNoi.localEulerAngles = new Vector3(0, 0, 90);
            w.KhopNoi.localScale = new Vector3(0.1f, 1.73f, 1);
            w.pointHand = Obj("pointHand", 1, 0, w.KhopNoi.gameObject).transform;
            w.BanTay = Obj("BanTay", 0, 0, waiter).transform;
            // BanTay is a sibling of righHand, so it is placed once at pointHand's world point:
            // (1, 0) scaled to (0.1, 0), turned 90 to (0, 0.1), then turned 155 to about (-0.04,
            // -0.09).
            w.BanTay.position = w.pointHand.position;
            w.BanTay.localEulerAngles = new Vector3(0, 0, 263);
            w.sprBanTay = Art<Sprite>("hand");
            w.BanTay.gameObject.AddComponent<SpriteRenderer>().sprite = w.sprBanTay;
            w.BanTay.gameObject.AddComponent<PayWine>();
            w.waterFall = Obj("waterFall", 0, -1, w.BanTay.gameObject, false);
            w.XengDa = Obj("XengDa", 0, 0, w.BanTay.gameObject, false);
            w.handIce = Art<Sprite>("handIce");
            w.takedWine = Art<AudioClip>("takedWine");
            w.payedWine = Art<AudioClip>("payedWine");
            w.wineFall = Obj("wineFall", 0, 0, waiter).AddComponent<AudioSource>();
            // Ice has no component; send Waiter LayDa Ice passes its transform by name.
            Obj("Ice", 3, 1);

            GameObject music = Obj("Music");
            music.AddComponent<AudioSource>();
            SwitchSound sound = music.AddComponent<SwitchSound>();
            sound.btnSound = Img("btnSound", music, "SoundOn");
            sound.imgToggle = Img("imgToggle", music, "ToggleOn");
            sound.SoundOn = sound.btnSound.sprite;
            sound.ToggleOn = sound.imgToggle.sprite;
            sound.SoundOff = Art<Sprite>("SoundOff");
            sound.ToggleOff = Art<Sprite>("ToggleOff");

            GameObject gameOver = Obj("GameOver");
            gameOver.AddComponent<GameOver>().panel = Obj("panel", 0, 0, gameOver, false);
            GameObject player = Obj("Player", 0, -3);
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<MoveByRigbody>();
            break;
        case "demo":
            Obj("Demo").AddComponent<DemoScript>();
            break;
        case "game":
            GameObject ads = Obj("Ads");
            GamePlay play = ads.AddComponent<GamePlay>();
            play.loadingTH2 = Obj("loadingTH2", 0, 0, ads, false);
            play.loadingTH3 = Obj("loadingTH3", 0, 0, ads, false);
            break;
        default:
            // LoadScene has already dropped the old objects, so an unknown name leaves an empty
            // scene.
            Console.WriteLine("No scene " + scene);
            break;
        }
    }

    /// <summary>
    /// One line per object: off when it or any parent is inactive, world position to two decimals,
    /// scale and turn only when not default, then each component's state in the order added.
    /// </summary>
    static string Show(GameObject o) {
        string s = o.name + (o.activeInHierarchy ? " on" : " off");
        Transform t = o.transform;
        s += string.Format(" at ({0:0.##}, {1:0.##})", t.position.x, t.position.y);
        if (t.localScale.x != 1 || t.localScale.y != 1) s += string.Format(" scale ({0:0.##}, {1:0.##})", t.localScale.x, t.localScale.y);
        if (t.localEulerAngles.z != 0) s += string.Format(" turned {0:0.#}", t.localEulerAngles.z);
        foreach (Component c in o.components) {
            if (c is SpriteRenderer r) s += " sprite " + r.sprite?.name;
            if (c is Image i) s += (i.sprite == null ? "" : " sprite " + i.sprite.name) + string.Format(" fill {0:0.##}", i.fillAmount);
            if (c is Text x) s += " text \"" + x.text + "\"";
            if (c is Animator a) s += " animation " + a.state + string.Concat(a.ints.Select(p => " " + p.Key + "=" + p.Value)) + (a.enabled ? "" : " (animator off)");
            if (c is AudioSource u) s += u.isPlaying ? " audio playing" : " audio paused";
        }
        return s;
    }

    /// <summary>
    /// Always runs at least one frame, then stops when the seconds are used up (within 0.001 for
    /// float rounding) or on Quit. At 1/60 s a frame, wait 0.5 runs 30 frames.
    /// </summary>
    static void Run(float seconds) {
        do Engine.Frame(); while ((seconds -= Time.deltaTime) > 0.001f && !Engine.quit);
    }

    static void Main(string[] args) {
        Engine.buildScene = Build;
        // The first frame runs on an empty scene, then LoadScene builds this one and Frame
        // recurses into its first frame, where Start runs.
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "menu");
        Engine.Frame();
        string line;
        // Ends at end of input or once Application.Quit sets Engine.quit; later commands are not
        // read.
        while (!Engine.quit && (line = Console.ReadLine()) != null) {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (w.FirstOrDefault()) {
            case "load":
                SceneManager.LoadScene(w[1]);
                Engine.Frame();
                break;
            case "send":
                // What a button's OnClick, an animation event or a tap does.
                foreach (MonoBehaviour c in Find(w[1]).components.OfType<MonoBehaviour>().ToList()) {
                    // Each MonoBehaviour with a method of that name gets the call. ToList fixes
                    // the list first, so components that a call adds are skipped.
                    MethodInfo m = Engine.Method(c, w[2]);
                    if (m == null) continue;
                    // Transform parameters get the transform of the object named by w[3]; others
                    // parse it as a number, so "1" passes int 1 and "1.5" for an int parameter
                    // becomes 2.
                    object[] arg = m.GetParameters().Select(p => p.ParameterType == typeof(Transform) ? Find(w[3]).transform : Convert.ChangeType(double.Parse(w[3]), p.ParameterType)).ToArray();
                    Engine.Call(c, w[2], arg);
                }
                Engine.Frame();
                break;
            case "key":
                KeyCode key = Enum.Parse<KeyCode>(w[1]);
                // The key is held through the whole Run but is down only in its first frame, since
                // Frame clears Input.down.
                Input.held.Add(key);
                Input.down.Add(key);
                Run(w.Length > 2 ? float.Parse(w[2]) : 0);
                Input.held.Remove(key);
                break;
            case "wait":
                Run(float.Parse(w[1]));
                break;
            case "show":
                foreach (GameObject o in Engine.objects) Console.WriteLine(Show(o));
                break;
            default:
                Console.WriteLine("Commands: load SCENE, send OBJECT METHOD [ARG], key KEY [SECONDS], wait SECONDS, show");
                break;
            }
        }
    }
}
