// The start, in place of Unity's player loop and Scene view: builds one scene as Unity loads it (managers
// first, fields as the Inspector sets them, blank art) and runs its first frame, then runs frames, feeds
// input, calls what the controls and animation events call, and prints what each job did.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CnControls;

/// <summary>
/// Holds the scene the constructor builds; the fields keep the parts that Main and the tests drive
/// or read.
/// </summary>
public class ExampleScene
{
    public Loader loader;
    public CanvasGroup canvas;
    public Text counter;
    public Look look;
    public Weapon rifle, hand, grenade, launcher;
    public ManAI man;
    public Rigidbody crate, thrown;

    public ExampleScene()
    {
        // AudioManager's Awake fetches the AudioSource as soon as it is added, so the source must
        // come first.
        Add<AudioSource>("Audio").gameObject.AddComponent<AudioManager>();
        counter = Add<Text>("Bullet counter");
        Add<UIManager>("UI").bulletCounter = counter;
        GameManager game = Add<GameManager>("Game");
        // Art leaves the prefabs inactive, so they get no frames and Find skips them. The copies
        // GameManager instantiates start active, named Grenade(Clone) and Explosion(Clone).
        game.grenade = Art("Grenade", null).gameObject.AddComponent<Rigidbody>();
        game.explosion = Art("Explosion", null).gameObject;
        // The test expects Look.ResetSensitivity to restore this 4.
        Add<ProgressManager>("Progress").sensitivity = 4;

        AudioSource music = Add<AudioSource>("Loading screen");
        music.clip = new AudioClip { name = "music" };
        canvas = Add<CanvasGroup>("Canvas", music.transform);
        // Shares the object with the music source, which the test expects to be playing after
        // Load.
        loader = music.gameObject.AddComponent<Loader>();
        loader.backgrounds = new[] { Art("Background 1", canvas.transform), Art("Background 2", canvas.transform) };
        loader.dudes = new[] { Art("Dude 1", canvas.transform), Art("Dude 2", canvas.transform) };
        loader.loadingIcon = Add<Transform>("Loading icon", canvas.transform);
        loader.backR = new Vector3(0, 0, 5);

        // Drag reads the yaw from this Player parent and the pitch from the camera itself.
        look = Add<Look>("Camera", new GameObject("Player").transform);
        rifle = Gun("Rifle", WeaponType.Rifle, 6);
        hand = Gun("Knife", WeaponType.Hand, 1);
        grenade = Gun("Grenade hand", WeaponType.Grenade, 1);
        launcher = Gun("Launcher", WeaponType.launcher, 1);
        man = Add<Rigidbody>("Man").gameObject.AddComponent<ManAI>();
        crate = Add<Rigidbody>("Crate");
        VehicleWaypoint first = Add<VehicleWaypoint>("Waypoint 1");
        first.nextPoint = Add<VehicleWaypoint>("Waypoint 2");
        first.nextPoint.transform.position = new Vector3(0, 0, 30);
        Run(0.05f);
    }

    // Runs the player loop for that many seconds at 20 frames a second.
    public static void Run(float seconds)
    {
        // Runs while i is below seconds * 20: 2 s gives 40 frames, and 0.12 s gives 2.4, so 3
        // frames.
        for (int i = 0; i < seconds * 20; i++)
        {
            Engine.RunFrame(0.05f);
        }
    }

    /// <summary>
    /// Reuses a component the object already has, so Add&lt;Transform&gt; returns the one every
    /// GameObject gets at construction. The parent is set first, so whether the new component gets
    /// OnEnable follows the parent's active state.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        if (parent)
        {
            gameObject.transform.parent = parent;
        }
        return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
    }

    static Transform Art(string name, Transform parent)
    {
        Transform art = Add<Transform>(name, parent);
        art.gameObject.SetActive(false);
        return art;
    }

    /// <summary>
    /// The object stays inactive while it is set up. Weapon's Awake runs at AddComponent, before
    /// these fields are set, and OnEnable waits for the SetActive(true) at the end. Muzzle, fake
    /// grenade and rocket stay hidden, because Art deactivates each of them on its own object.
    /// </summary>
    Weapon Gun(string name, WeaponType type, int magSize)
    {
        Transform parts = Art(name, look.transform);
        parts.gameObject.AddComponent<Animator>();
        Weapon weapon = parts.gameObject.AddComponent<Weapon>();
        weapon.type = type;
        weapon.magSize = magSize;
        weapon.bang = new AudioClip { name = name + " bang" };
        weapon.shell = Add<ParticleSystem>("Shell", parts);
        weapon.smoke = Add<ParticleSystem>("Smoke", parts);
        weapon.muzzle = Art("Muzzle", parts);
        weapon.fakeGrenade = Art("Fake grenade", parts);
        weapon.fakeRocket = Art("Rocket", parts);
        parts.gameObject.SetActive(true);
        return weapon;
    }

    /// <summary>
    /// The steps share one scene, and each starts where the one before left it.
    /// </summary>
    public static void Main()
    {
        ExampleScene scene = new ExampleScene();
        scene.Load();
        scene.LookAround();
        scene.Shoot();
        scene.Throw();
        Console.WriteLine($"launcher: rocket shown {scene.launcher.fakeRocket.gameObject.activeSelf}");
        Engine.DrawGizmos();
    }

    public void Load()
    {
        Console.WriteLine($"loading: canvas alpha {canvas.alpha} while idle");
        // The test expects only the first call to count: after Load, build index 1 is active and
        // the canvas alpha has risen from 0.5 to 1.
        loader.StartLoading(1, 2);
        loader.StartLoading(2, 2);
        Run(0.05f);
        Console.WriteLine($"loading: canvas alpha {canvas.alpha} while loading");
        Run(2);
        Console.WriteLine($"loading: active scene {SceneManager.GetActiveScene().buildIndex} after 2 s");
    }

    public void LookAround()
    {
        // 1500 lies in the right two-thirds of the 1920-wide screen, and 300 in the left third.
        Drag(1500);
        Drag(300);
        look.SetRecoil(2);
        Run(0.05f);
        look.SetRecoil(0);
        look.sensitivity = 1;
        look.ResetSensitivity();
        Console.WriteLine($"look: pitch {look.transform.localEulerAngles.x:F1} after recoil 2, sensitivity {look.sensitivity} after reset");
    }

    public void Drag(float x)
    {
        // One moved touch for one frame, then no touches for 0.2 s (4 frames) before the angles
        // are printed.
        Input.touches = new[] { new Touch { position = new Vector2(x, 500), deltaPosition = new Vector2(40, -20), phase = TouchPhase.Moved } };
        Run(0.05f);
        Input.touches = new Touch[0];
        Run(0.2f);
        Console.WriteLine($"look: drag at x {x}: yaw {look.transform.parent.eulerAngles.y:F1}, pitch {look.transform.localEulerAngles.x:F1}");
    }

    public void Shoot()
    {
        for (int i = 0; i < 2; i++)
        {
            rifle.ShootGunFx();
            Console.Write($"rifle: shot, counter {counter.text}, muzzle {rifle.muzzle.gameObject.activeSelf}");
            Run(0.1f);
            Console.WriteLine($" then {rifle.muzzle.gameObject.activeSelf}");
        }
        // The test expects health 80 for the man and a velocity z of 100 for the crate after these
        // five calls.
        rifle.BulletHitTheMan(true, man);
        rifle.PlayShot();
        rifle.BulletHitTheMan(true, crate);
        rifle.PlayShot();
        rifle.PlayShot();
        Console.WriteLine($"rifle: hits, man health {man.health}, crate velocity {crate.velocity}");
        rifle.Reload();
        rifle.LoadMagazine();
        Console.WriteLine($"rifle: reloaded, counter {counter.text}");
        // The knife shows its own text in place of a round count.
        hand.UpdateBulletCounter();
        Console.WriteLine($"hand: counter {counter.text}");
    }

    public void Throw()
    {
        Console.WriteLine($"grenade: {grenade.ammo} left");
        grenade.ShowHandGrenade();
        // Set before the throw; with the player turned to yaw 90, the test expects the grenade to
        // leave at velocity x 20.
        CnInputManager.SetAxis("Vertical", 1);
        grenade.SpawnGrenade();
        thrown = GameObject.Find("Grenade(Clone)").GetComponent<Rigidbody>();
        Console.WriteLine($"grenade: thrown at {thrown.velocity}");
        // Waits past the delay, so GameManager's coroutine has spawned the explosion and destroyed
        // the grenade.
        Run(grenade.explosionDelay + 0.1f);
        Console.WriteLine($"grenade: exploded at {GameObject.Find("Explosion(Clone)").transform.position}");
    }
}
