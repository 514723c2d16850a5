using DiApiConnectionHelper.Model;

namespace DiApiConnectionHelper.Control
{
    public class DiApiServerNameController
    {
        /// <summary>
        /// Returns the most likely server info setting for the DiApi required
        /// informations.
        /// Is null, if the informations could not be
        /// derived.
        /// </summary>
        public DiApiServerInfo GetMostLikelyDiApiServerInfo ()
        {
            // Any failure, including an empty server list or a missing DI API installation, is
            // swallowed so callers get null instead of an exception.
            try
            {
                var diApiServerInfoDbType = DiApiServerInfoDbType.MsSql;

                var diApiCompany = new SAPbobsCOM.CompanyClass ();

                // Only the first registered server is used; others are ignored.
                var serverName = diApiCompany.GetRegisteredServersList ().Fields.Item (0).Value.ToString ();

                // A NDB@ prefix (any case) or port 30013 or 30015 marks HANA; every other name
                // stays MsSql.
                if (serverName.ToUpperInvariant ().StartsWith ("NDB@")
                    || serverName.EndsWith (":30013")
                    || serverName.EndsWith (":30015"))
                    diApiServerInfoDbType = DiApiServerInfoDbType.Hana;

                return new DiApiServerInfo (
                    serverName,
                    diApiServerInfoDbType);
            }
            catch { }

            return null;
        }
    }
}
