/*
 * A contract for an object exposing an untyped, settable Value and a Selection action.
 */
namespace WaterJetControls
{
    public interface IInputValue
    {
        object Value { get; set; }
        void Selection();
    }
}
