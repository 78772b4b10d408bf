/// <summary>
/// Ammo entry with a read-only id and a count that can be changed.
/// </summary>
public interface vIAmmo
{
    int id { get; }
    int count { get; set; }
}
