using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Instance fields and live objects are shared, so the tests run one at a time, each on a new scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    ExampleScene scene = new ExampleScene();

    [Fact]
    public void LoadingShowsOneSetFadesInAndLoadsTheLevelOnce()
    {
        // CanvasGroup starts at 1, so this 0.5 was set while the scene was built.
        Assert.Equal(0.5f, scene.canvas.alpha);
        scene.Load();
        Transform[] shown = scene.loader.backgrounds.Concat(scene.loader.dudes).Where(t => t.gameObject.activeSelf).ToArray();
        Assert.Equal(2, shown.Length);
        Assert.InRange(shown[1].localPosition.x, -265, -264.7f);
        Assert.True(scene.loader.GetComponent<AudioSource>().isPlaying);
        Assert.Equal((1f, 1), (scene.canvas.alpha, SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void DragOnTheRightTwoThirdsTurnsTheViewUpTo70()
    {
        scene.LookAround();
        Assert.Equal(8, scene.look.transform.parent.eulerAngles.y, 3);
        Assert.Equal(2, scene.look.transform.localEulerAngles.x, 3);
        Assert.Equal(4, scene.look.sensitivity);
        // Twenty more drags on the right keep raising the pitch, which stops at 70.
        for (int i = 0; i < 20; i++)
        {
            scene.Drag(1500);
        }
        Assert.Equal(70, scene.look.transform.localEulerAngles.x, 3);
    }

    [Fact]
    public void ShotsTakeRoundsFlashAndHitOnce()
    {
        scene.Shoot();
        Assert.True(scene.rifle.GetComponent<Animator>().GetBool("Shoot") && scene.rifle.shell.isPlaying && scene.rifle.smoke.isPlaying);
        Assert.False(scene.rifle.muzzle.gameObject.activeSelf);
        Assert.Equal((6, 88, 80), (scene.rifle.loadedBullets, scene.rifle.ammo, scene.man.health));
        Assert.Equal(100, scene.crate.velocity.z, 3);
        scene.hand.ShootGunFx();
        Assert.Equal((1, "无限制  "), (scene.hand.loadedBullets, scene.counter.text));
        scene.rifle.ShootGunFx();
        Assert.Equal("5/88", scene.counter.text);
    }

    [Fact]
    public void MagazineLoadsWhatIsLeftAndReloadNeedsAmmo()
    {
        Weapon rifle = scene.rifle;
        rifle.ammo = 4;
        rifle.LoadMagazine();
        rifle.Reload();
        // The 6-round magazine meets only 4 rounds: all 4 go in, 0 are left, and the rifle can
        // still shoot.
        Assert.Equal((4, 0, true), (rifle.loadedBullets, rifle.ammo, rifle.CanShoot));
        rifle.ammo = 10;
        rifle.loadedBullets = 0;
        // Turning the object off and on sends OnEnable, which refills the magazine: 6 of the 10 go
        // in and 4 remain.
        rifle.gameObject.SetActive(false);
        rifle.gameObject.SetActive(true);
        Assert.Equal((6, 4), (rifle.loadedBullets, rifle.ammo));
    }

    [Fact]
    public void GrenadeCountIsSavedAndTheThrowExplodes()
    {
        PlayerPrefs.SetInt(MyPlayerPrefs.grenades, 3);
        scene = new ExampleScene();
        scene.look.SetYaw(90);
        ExampleScene.Run(0.1f);
        scene.Throw();
        Assert.Equal(1, scene.grenade.ammo);
        Assert.Equal(20, scene.thrown.velocity.x, 3);
        // The explosion destroyed the grenade, so its implicit bool is false.
        Assert.False(scene.thrown);
        Assert.True(GameObject.Find("Explosion(Clone)"));
    }

    [Fact]
    public void WaypointDrawsItsRadiusAndOnlyAnExistingLink()
    {
        StringWriter drawn = new StringWriter();
        Console.SetOut(drawn);
        Engine.DrawGizmos();
        Assert.Contains("line from (0.00, 0.00, 0.00) to (0.00, 0.00, 30.00)", drawn.ToString());
        // Every waypoint draws a sphere, but only the one with a next point draws a line. With two
        // waypoints in each scene, the spheres come to twice the lines, however many earlier
        // scenes still draw.
        Assert.Equal(drawn.ToString().Split("sphere").Length - 1, 2 * (drawn.ToString().Split("line").Length - 1));
    }
}
