/*
 * Lists three window variants with the same member names as DoorType.
 */
namespace SOLRABEX.Core
{
    public enum WindowType
    {
        Single,
        Double,
        Sliding
    }
}
