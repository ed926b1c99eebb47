/*
 * Callback signature taking a time value and an optional nullable trigger index.
 */
namespace ElroLin.Helpers
{
    public delegate void TriggerEndEvent(int time, long? triggerIdx = null);
}
