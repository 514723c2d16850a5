/*
 * Pairs a server name with its database type.
 */
namespace DiApiConnectionHelper.Model
{
    public class DiApiServerInfo
    {
        public string ServerName
        { get; set; }

        /// <summary>
        /// Get-only, so only the constructor sets it, while ServerName stays writable.
        /// </summary>
        public DiApiServerInfoDbType DbType
        { get; }

        public DiApiServerInfo (string serverName, DiApiServerInfoDbType dbType)
        {
            ServerName = serverName;
            DbType = dbType;
        }
    }
}
