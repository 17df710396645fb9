/*
 * Enum keys for the menu tabs, the settings popup and one UI sound.
 */
namespace ValdaRix.Environment
{
    public static class Constant
    {
        public enum E_MenuType { Main, Upgrade, Weapon, Summon }

        public enum E_PopupName { SettingsPopup }

        public enum E_IngameSound { PopupButton1 }
    }
}
