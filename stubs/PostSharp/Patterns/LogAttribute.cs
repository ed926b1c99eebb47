// Stand-in for PostSharp.Patterns.Diagnostics' [Log] (the weaver adds entry/exit logging to the
// marked method). Nothing weaves here: only a marker.
using System;

namespace PostSharp.Patterns.Diagnostics
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
    public sealed class LogAttribute : Attribute
    {
    }
}
