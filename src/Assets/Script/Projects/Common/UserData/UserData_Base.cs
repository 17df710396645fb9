using System;

namespace ValdaRix.Common
{
    // base of the saved sections of UserData (Currency, Battle, Upgrade, Weapon, Summon, Option)
    [Serializable]
    public class UserData_Base
    {
    }
}
