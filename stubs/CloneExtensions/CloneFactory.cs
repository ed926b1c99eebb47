// Replacement for CloneExtensions' GetClone (the package is not served): a deep copy of the object,
// made with DeepCloner.
using Force.DeepCloner;

namespace CloneExtensions
{
    public static class CloneFactory
    {
        public static T GetClone<T>(this T source)
        {
            return source.DeepClone();
        }
    }
}
