// Stand-in for ObjectBuilder (used by CAB), written for this module: the build-up attributes.
using System;

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>The property gets the work item that builds the object up.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DependencyAttribute : Attribute
    {
    }

    /// <summary>The property gets a new instance of its type, built up by the same work item.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CreateNewAttribute : Attribute
    {
    }
}
