/*
 * Contract that is given the vItem when it is equipped or unequipped.
 */
namespace Invector.ItemManager
{

    public interface vIEquipment
    {
        void OnEquip(vItem item);
        void OnUnequip(vItem item);
    }
}
