/*
 * Lists three door variants (single, double and sliding) in declaration order.
 */
namespace SOLRABEX.Core
{
    public enum DoorType
    {
        Single,
        Double,
        Sliding
    }
}
