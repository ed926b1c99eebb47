// Stand-in for PostSharp's [PSerializable] (marks an aspect whose state the weaver serializes
// into the built assembly). Only a marker here.
using System;

namespace PostSharp.Serialization
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class PSerializableAttribute : Attribute
    {
    }
}
