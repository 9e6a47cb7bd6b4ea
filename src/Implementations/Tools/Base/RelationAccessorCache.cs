using System;
using System.Collections;
using TorneTec.Hbc.Data;

namespace torneTec.EIF.Tools.Base
{
    public static class RelationAccessorCache
    {
        /// <summary>
        /// gibt die Relation zurück, die der Container an der Stelle index unter dem Namen hält,
        /// sonst erstellt sie sie und legt sie dort ab
        /// </summary>
        public static IRelationAccessor CacheAsDefaultObject(string name, IList args, int index, Func<string, IList, IRelationAccessor> create)
        {
            // Without a Container at index, nothing is cached and every call creates a new
            // relation.
            var container = args.Count > index ? args[index] as Container : null;
            var relation = container?.Get<IRelationAccessor>(name);
            if (relation == null)
            {
                // create receives the full args, not only the container.
                relation = create(name, args);
                container?.Add(name, relation);
            }
            return relation;
        }
    }
}
