/*
 * Charm type identifiers. There is one value so far.
 */
namespace ValdaRix.Common
{
    public enum E_CharmType
    {
        RARE_UNIT_UP
    }
}
