/*
 * Declares Component, an empty public class with no members.
 */
namespace RenreTro.Framework
{
    public class Component
    {
    }
}
