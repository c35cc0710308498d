// Stand-in for the CAD host's API: the attributes that tell the host how to run a command or
// application class.
using System;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Manual
    }

    public enum RegenerationOption
    {
        Manual
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute(TransactionMode mode) : Attribute
    {
        public TransactionMode Mode { get; } = mode;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute(RegenerationOption option) : Attribute
    {
        public RegenerationOption Option { get; } = option;
    }
}
