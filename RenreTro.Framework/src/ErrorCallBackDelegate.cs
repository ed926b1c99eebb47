/*
 * Defines a callback that receives an error key and its message.
 */
namespace RenreTro.Framework
{
    public delegate void ErrorCallBackDelegate(string key, string message);
}
