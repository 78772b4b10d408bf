/*
 * Declares callback signatures that take one vItemSlot or a list of them. Also declares vItemType,
 * whose explicit zero makes Consumable its default value.
 */
namespace Invector.ItemManager
{
    public delegate void OnSelectSlot(vItemSlot slot);
    public delegate void OnSubmitSlot(vItemSlot slot);
    public delegate void ItemSlotEvent(vItemSlot item);
    public delegate void OnCompleteSlotList(System.Collections.Generic.List<vItemSlot> slots);
    public enum vItemType
    {
        Consumable = 0,
        MeleeWeapon,
        Shooter,
        Ammo
    }
}
