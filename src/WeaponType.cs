/// <summary>
/// What a Weapon is; Rifle is the plain gun.
/// </summary>
public enum WeaponType
{
    Hand,
    Rifle,
    ShotGun,
    Grenade,
    launcher
}
