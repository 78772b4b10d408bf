/// <summary>
/// Checks whether a vShooterWeapon can reload, and performs the reload.
/// </summary>
public interface vIAmmoManager
{
    bool CanReload(vShooterWeapon weapon);
    void ReloadWeapon(vShooterWeapon weapon);
}
