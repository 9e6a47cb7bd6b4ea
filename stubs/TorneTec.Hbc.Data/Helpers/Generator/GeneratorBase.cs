// Stand-in für TorneTecs Hbc-Datenkern: die Basis der Generatoren.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TorneTec.Hbc.Data.Helpers.Generator
{
    public abstract class GeneratorBase<T> : IGenerator<T>
    {
        public T Generate(IList args) => GenerateMultiple1(1, args).First();

        public IEnumerable<T> GenerateMultiple(int n, IList args) => GenerateMultiple1(n, args);

        public abstract IEnumerable<T> GenerateMultiple1(int n, IList args);
    }
}
