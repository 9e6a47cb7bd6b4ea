// Stand-in für TorneTecs Hbc-Datenkern: der Zugang zu den Datenhandlern der geladenen Assemblies.
using System.Reflection;
using TorneTec.Hbc.Data.Management;

namespace TorneTec.Hbc.Data
{
    public class Access : IInitializationInfo
    {
        public Access(params Assembly[] assemblies)
        {
            DataAspect = new DataAspect(this, assemblies);
        }

        public DataAspect DataAspect { get; }

        Access IInitializationInfo.Access => this;
    }
}
