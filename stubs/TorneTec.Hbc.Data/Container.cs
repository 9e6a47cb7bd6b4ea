// Stand-in für TorneTecs Hbc-Datenkern: benannte Objekte, die ein Aufrufer weiterreicht.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorneTec.Hbc.Data
{
    public class Container : IDisposable
    {
        readonly List<KeyValuePair<string, object>> entries = new();

        public void Add(string name, object value) => entries.Add(new KeyValuePair<string, object>(name, value));

        public T Get<T>() => entries.Select(e => e.Value).OfType<T>().FirstOrDefault();

        public T Get<T>(string name) => entries.Where(e => e.Key == name).Select(e => e.Value).OfType<T>().FirstOrDefault();

        public Container Clone()
        {
            var clone = new Container();
            clone.entries.AddRange(entries);
            return clone;
        }

        public void Dispose() => entries.Clear();
    }
}
