/*
 * Provides relation accessors under the names "torneTec_EIF_Datahandler_TSystem" and
 * "torneTec_EIF_Datahandler_TSystemInverse". Each one delegates to the DataAspect accessor
 * "torneTec_EIF_TSystem" or "torneTec_EIF_TSystemInverse", passing the same argument list, and the
 * result goes through RelationAccessorCache.
 */
using System.Collections;
using System.Collections.Generic;
using torneTec.EIF.Datahandler.TSystem.Properties;
using torneTec.EIF.Tools.Base;
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Management;

namespace torneTec.EIF.Datahandler.TSystem.Relation
{
    [RelationAccessor("torneTec_EIF_Datahandler_TSystemInverse")]
    [RelationAccessor("torneTec_EIF_Datahandler_TSystem")]
    public class Relations
    {
        [RelationAccessorProvider("torneTec_EIF_Datahandler_TSystem")]
        public static IRelationAccessor TSystemRelation(IInitializationInfo initInfo, IList args)
        {
            // The factory ignores both of its parameters and builds the accessor only from
            // initInfo and the captured args.
            return RelationAccessorCache.CacheAsDefaultObject("torneTec_EIF_Datahandler_TSystem", args, 0, (_, _) =>
                         initInfo.Access.DataAspect.GetRelationAccessor("torneTec_EIF_TSystem", args));
        }

        [RelationAccessorProvider("torneTec_EIF_Datahandler_TSystemInverse")]
        public static IRelationAccessor TSystemInverseRelation(IInitializationInfo initInfo, IList args)
        {
            // This mirrors the forward relation under its own cache key, so the two accessors are
            // cached separately.
            return RelationAccessorCache.CacheAsDefaultObject("torneTec_EIF_Datahandler_TSystemInverse", args, 0, (_, _) =>
                         initInfo.Access.DataAspect.GetRelationAccessor("torneTec_EIF_TSystemInverse", args));
        }
    }
}
