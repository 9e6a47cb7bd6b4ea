/*
 * Bit flags for a TSystem's uint "Flags" value; only None is defined.
 */
namespace torneTec.EIF.Dataobject.Definitions.TSystem
{
    [System.Flags]
    public enum Flags : uint
    {
        None = 0
    }
}
