/*
 * Values use default numbering, so Normal is zero and the default.
 */
namespace PelleVo
{
    public enum ErrorState
    {
        Normal,
        New,
        Old,
    }
}
