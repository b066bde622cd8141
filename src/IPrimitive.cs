/*
 * Declares one parameterless Build method, which returns nothing, so implementers must act through
 * side effects.
 */
namespace SOLRABEX.Core
{
    public interface IPrimitive
    {
        void Build();
    }
}
