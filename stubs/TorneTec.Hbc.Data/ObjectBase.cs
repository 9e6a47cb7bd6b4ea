// Stand-in für TorneTecs Hbc-Datenkern: ein Datenobjekt ist eine Sammlung benannter Werte.
using System.Collections;
using System.Collections.Generic;

namespace TorneTec.Hbc.Data
{
    public interface IObjectBase
    {
    }

    public class ObjectBase : Dictionary<string, object>, IObjectBase
    {
    }

    public interface IGenerator<T>
    {
        T Generate(IList args);
        IEnumerable<T> GenerateMultiple(int n, IList args);
    }

    public interface IDataAccessor<T>
    {
        T GetValue(IObjectBase obj);
        void SetValue(IObjectBase obj, T value);
    }

    public interface IRelationAccessor
    {
        IEnumerable<IObjectBase> TopNodes { get; }
        IEnumerable<IObjectBase> Nodes { get; }
        IEnumerable<IObjectBase> GetChildren(IObjectBase node);
        void Add(IObjectBase parent, IObjectBase child);
    }
}
