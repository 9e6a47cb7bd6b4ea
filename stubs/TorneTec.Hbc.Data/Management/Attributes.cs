// Stand-in für TorneTecs Hbc-Datenkern: die Marken, an denen der Kern die Provider der Datenhandler findet.
using System;

namespace TorneTec.Hbc.Data.Management
{
    public interface IInitializationInfo
    {
        Access Access { get; }
    }

    public abstract class NamedAttribute : Attribute
    {
        protected NamedAttribute(string name) => Name = name;

        public string Name { get; }
    }

    public class GeneratorAttribute : NamedAttribute
    {
        public GeneratorAttribute(string name) : base(name) { }
    }

    public class GeneratorProviderAttribute : NamedAttribute
    {
        public GeneratorProviderAttribute(string name) : base(name) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RelationAccessorAttribute : NamedAttribute
    {
        public RelationAccessorAttribute(string name) : base(name) { }
    }

    public class RelationAccessorProviderAttribute : NamedAttribute
    {
        public RelationAccessorProviderAttribute(string name) : base(name) { }
    }
}
