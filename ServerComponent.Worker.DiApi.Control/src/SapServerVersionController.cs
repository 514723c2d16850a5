/*
 * Reads the server version number for an API key from the SINF table of the common database
 * through that key's data layer, and keeps it per key in a static dictionary so later calls skip
 * the query; the SQL text depends on whether the key is SQL Server or HANA.
 */
using System;
using System.Collections.Generic;
using SBO;
using SBO.DataAccess;
using ServerComponent.Shared.Control;
using ServerComponent.Shared.Model;

namespace ServerComponent.Worker.DiApi.Control
{
    internal static class SapServerVersionController
    {
        private static readonly Dictionary<string, int> CachedVersion = new Dictionary<string, int>();

        public static int GetSapServerVersion(string apiKey)
        {
            lock (CachedVersion)
            {
                if (CachedVersion.ContainsKey(apiKey))
                {
                    return CachedVersion[apiKey];
                }
            }

            // The query runs inside the lock, so concurrent first calls wait; the re-check
            // prevents a duplicate Add, which would throw, when another caller cached the key
            // between locks.
            lock (CachedVersion)
            {
                var datalayer = DatabaseFactoryController.GetDataLayer(apiKey);
                var version = GetSapServerVersion(DatabaseFactoryController.GetFactoryType(apiKey), datalayer);
                if (CachedVersion.ContainsKey(apiKey)) return version;
                CachedVersion.Add(apiKey, version);
                return version;
            }
        }

        private static int GetSapServerVersion(FactoryType factoryType, DataLayerInstance instance)
        {
            switch (factoryType)
            {
                case FactoryType.SqlServer:
                    return instance.GetValueAsInteger(@"SELECT Version FROM [SBO-COMMON].dbo.SINF", QueryParsingOptions.None);
                case FactoryType.HanaSql:
                    return instance.GetValueAsInteger(@"SELECT ""Version"" FROM ""SBOCOMMON"".""SINF""", QueryParsingOptions.SkipTranslation);
                default:
                    // Other factory types throw, leaving nothing cached.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
