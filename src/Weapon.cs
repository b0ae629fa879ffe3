/*
 * Handles one held weapon's magazine, reserve, firing effects and hit resolution. Enabling and
 * starting fill the magazine from the reserve, and ShootGunFx plays the effects and spends a
 * round. Each change to the magazine refreshes the UI counter. A hit is stored by BulletHitTheMan
 * and applied only when PlayShot runs later. Grenades take their reserve from PlayerPrefs and are
 * thrown through GameManager.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    private void Awake()
    {
        myAnim = GetComponent<Animator>();
    }

    public WeaponType type;
    public float timeGap = 0.1f;
    public float explosionDelay = 2f;
    public float shootFOV = 70f;
    public int gunDamage = 20;
    public int damageForce = 100;
    public int range = 100;
    public int throwPow = 10;
    public int magSize = 6;
    public int ammo = 100;
    public bool IsLocked;
    public ParticleSystem shell;
    public ParticleSystem smoke;
    public Transform muzzle;
    public Transform fakeGrenade;
    public Transform fakeRocket;
    public float recoil;
    public int loadedBullets;
    public int shopAmmo;
    public bool CanShoot;
    public AudioClip bang;
    public AudioClip reload;
    float defCam = 20f; float aimCam = 60f;

    public GameObject icon;

    private Animator myAnim;

    #region Grenade Launcher

    /// <summary>
    /// Pending hit written by BulletHitTheMan and consumed by PlayShot; a stored man is used before
    /// rb whenever both are set.
    /// </summary>
    private bool hitTheMan;

    private ManAI man;

    private Rigidbody rb;

    #endregion

    public void ShootGunFx()
    {
        myAnim.SetTrigger("Shoot");
        // Hand weapons only trigger the animation: they play no effects and spend no round, so
        // their count never falls.
        if(type == WeaponType.Hand)
        {
            return;
        }
        if (muzzle != null)
        {
            if (type != WeaponType.ShotGun && shell != null)
            {
                shell.Play();
            }

            ShowMuzzle();
            smoke.Play();
            AudioManager.Instance.PlayGlobalAudio(bang);
        }
        loadedBullets--;
        UpdateBulletCounter();
    }

    private void ShowMuzzle()
    {
        muzzle.gameObject.SetActive(true);
        Invoke("ResetMuzzle", 0.05f);
    }

    /********************** Shooting ******************************/

    public void BulletHitTheMan(bool hit, ManAI target)
    {
        hitTheMan = hit;
        man = target;
    }

    public void BulletHitTheMan(bool hit, Rigidbody body)
    {
        hitTheMan = hit;
        rb = body;
    }

    public void PlayShot()
    {
        if (hitTheMan)
        {
            if (man != null)
            {
                man.TakeDamage(gunDamage, transform.forward * damageForce);
                man = null;
            }
            else
            {
                rb.AddForce(transform.forward * damageForce, ForceMode.Impulse);
                rb = null;
            }
            AudioManager.Instance.PlayGlobalAudio(bang);
            // Clearing the flag makes one stored hit apply only once, even if PlayShot runs again.
            hitTheMan = false;
        }
    }

    public void PlayReload()
    {
        AudioManager.Instance.PlayGlobalAudio(reload);
    }
    public void DropShell()
    {
        shell.Play();
    }

    public void UpdateBulletCounter()
    {
        if (type == WeaponType.Hand)
        {
            UIManager.Instance.UpdateBulletCounterText("无限制  ");
        }
        else
        {
            string bulletCounter = loadedBullets + "/" + ammo;
            UIManager.Instance.UpdateBulletCounterText(bulletCounter);
        }
    }

    #region Hand Weapons 

    private void Start()
    {
        // Puts back the magazine OnEnable drew just before, so the first load takes only one.
        ammo += loadedBullets;
        // Grenades drop the reserve built above and take the saved count instead, or 6 when none
        // is stored.
        if(type == WeaponType.Grenade)
        {
            ammo = PlayerPrefs.GetInt(MyPlayerPrefs.grenades, 6);
        }
        LoadMagazine();
    }

    public void HideHandGrenade(bool hide)
    {
        if (hide)
        {
            fakeGrenade.gameObject.SetActive(false);
        }
        else
        {
            fakeGrenade.gameObject.SetActive(true);
        }
    }
    public void Reload()
    {
        if (ammo > 0)
        {
            if(type != WeaponType.Grenade)
            {
                myAnim.SetTrigger("Reload");
            }
            CanShoot = false;
        }
    }

    public void ShowHandGrenade()
    {
        // Loads from the reserve before showing, so with an empty reserve loadedBullets becomes 0
        // and the fake grenade stays hidden.
        LoadMagazine();
        CanShoot = true;
        if (loadedBullets > 0)
        {
            fakeGrenade.gameObject.SetActive(true);
        }
    }

    public void SpawnGrenade()
    {
        fakeGrenade.gameObject.SetActive(false);

        // Throw strength runs from throwPow up to twice throwPow with forward stick input:
        // throwPow 10 and Vertical 0.5 give 10 + 0.5 × 10 = 15, and backward input clamps to 0,
        // giving 10.
        Vector3 dir = transform.forward * (throwPow + Mathf.Clamp01(CnControls.CnInputManager.GetAxis("Vertical")) * throwPow);
        GameManager.Instance.SpawnGrenade(fakeGrenade, dir, explosionDelay);
    }

    #endregion

    #region Rifle

    public void LoadMagazine()
    {
        // The loaded count is replaced, not topped up: with magSize 6, a reserve of 100 gives 6
        // loaded and 94 left, and a reserve of 4 gives 4 loaded and 0 left.
        if (ammo >= magSize)
        {
            loadedBullets = magSize;
            ammo -= magSize;
        }
        else
        {
            loadedBullets = ammo;
            ammo = 0;
        }

        CanShoot = true;
        UpdateBulletCounter();
        if(type == WeaponType.launcher)
        {
            fakeRocket.gameObject.SetActive(true);
        }
    }

    #endregion

    private void ResetMuzzle()
    {
        muzzle.gameObject.SetActive(false);
        // A random whole-degree roll around X makes the next flash look different from the last.
        muzzle.localEulerAngles = new Vector3(Random.Range(0, 360), 0, 0);
    }

    private void OnEnable()
    {
        // Only an empty magazine is refilled, so re-enabling the weapon keeps the rounds already
        // loaded.
        if(loadedBullets < 1)
        {
            LoadMagazine();
        }
        
    }
}
