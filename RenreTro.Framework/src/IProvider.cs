/*
 * Declares a contract that exposes only a read-only integer Priority.
 */
namespace RenreTro.Framework
{
    public interface IProvider
    {
        int Priority { get; }
    }
}
