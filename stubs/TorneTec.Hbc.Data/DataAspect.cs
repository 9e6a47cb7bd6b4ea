// Stand-in für TorneTecs Hbc-Datenkern: findet die Provider der Datenhandler und führt die Relationen.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TorneTec.Hbc.Data.Management;

namespace TorneTec.Hbc.Data
{
    public class DataAspect
    {
        readonly Access access;
        readonly Dictionary<string, MethodInfo> generators = new();
        readonly Dictionary<string, MethodInfo> relations = new();
        readonly Dictionary<string, Relation> stored = new();

        internal DataAspect(Access access, IEnumerable<Assembly> assemblies)
        {
            this.access = access;
            foreach (var type in assemblies.SelectMany(a => a.GetTypes()))
            {
                foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                {
                    if (type.IsDefined(typeof(GeneratorAttribute)) && method.GetCustomAttribute<GeneratorProviderAttribute>() is { } generator)
                        generators.Add(generator.Name, method);
                    if (type.IsDefined(typeof(RelationAccessorAttribute)) && method.GetCustomAttribute<RelationAccessorProviderAttribute>() is { } relation)
                        relations.Add(relation.Name, method);
                }
            }
        }

        public IGenerator<T> GetGenerator<T>(string name, params object[] args) =>
            (IGenerator<T>)generators[name].Invoke(null, new object[] { access, args });

        public IRelationAccessor GetRelationAccessor(string name, params object[] args) => GetRelationAccessor(name, (IList)args);

        public IRelationAccessor GetRelationAccessor(string name, IList args)
        {
            if (relations.TryGetValue(name, out var provider))
                return (IRelationAccessor)provider.Invoke(null, new object[] { access, args });
            if (name.EndsWith("Inverse"))
                return Stored(name.Substring(0, name.Length - "Inverse".Length)).Inverse();
            return Stored(name);
        }

        public IDataAccessor<T> GetDataAccessor<T>(string name) => new DataAccessor<T>(name);

        Relation Stored(string name)
        {
            if (!stored.TryGetValue(name, out var relation))
                stored.Add(name, relation = new Relation());
            return relation;
        }

        class DataAccessor<T> : IDataAccessor<T>
        {
            readonly string name;

            public DataAccessor(string name) => this.name = name;

            public T GetValue(IObjectBase obj) => ((ObjectBase)obj).TryGetValue(name, out var value) ? (T)value : default;

            public void SetValue(IObjectBase obj, T value) => ((ObjectBase)obj)[name] = value;
        }

        class Relation : IRelationAccessor
        {
            readonly List<IObjectBase> nodes;
            readonly List<IObjectBase[]> links;
            readonly int parentIndex;

            public Relation(List<IObjectBase> nodes = null, List<IObjectBase[]> links = null, int parentIndex = 0)
            {
                this.nodes = nodes ?? new();
                this.links = links ?? new();
                this.parentIndex = parentIndex;
            }

            public Relation Inverse() => new Relation(nodes, links, 1 - parentIndex);

            public IEnumerable<IObjectBase> TopNodes => nodes.Where(node => !links.Any(link => link[1 - parentIndex] == node)).ToList();

            public IEnumerable<IObjectBase> Nodes => nodes.ToList();

            public IEnumerable<IObjectBase> GetChildren(IObjectBase node) => links.Where(link => link[parentIndex] == node).Select(link => link[1 - parentIndex]).ToList();

            public void Add(IObjectBase parent, IObjectBase child)
            {
                foreach (var node in new[] { parent, child }.Where(n => n != null && !nodes.Contains(n)))
                    nodes.Add(node);
                if (parent != null)
                    links.Add(parentIndex == 0 ? new[] { parent, child } : new[] { child, parent });
            }
        }
    }
}
