using SAPbobsCOM;
using SBO.DiApiErrorHelper.Control;
using SBO.DiApiErrorHelper.Model;
using ServerComponent.Shared.Model;

namespace ServerComponent.Shared.Control
{
    public static class DiController
    {
        /// <summary>
        /// True when the DI API's company class can be created on this machine.
        /// </summary>
        public static bool IsDiApiInstalled()
        {
            try
            {
                new CompanyClass();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Connects a company through the DI API and disconnects again. A DI API error throws a
        /// DiApiErrorException with the known solutions for its code.
        /// </summary>
        public static bool TestConnection(DatabaseInformation info, int type, string databaseName, string username, string password)
        {
            var company = new CompanyClass
            {
                Server = info.ServerUrl,
                DbServerType = (BoDataServerTypes)type,
                CompanyDB = databaseName,
                UserName = username,
                Password = password,
                UseTrusted = info.TrustedSecurity
            };
            if (!info.TrustedSecurity)
            {
                company.DbUserName = info.Username;
                company.DbPassword = info.Password;
            }
            try
            {
                if (company.Connect() != 0)
                {
                    company.GetLastError(out var errorCode, out var errorText);
                    var isHana = type == (int)BoDataServerTypes.dst_HANADB;
                    throw new DiApiErrorException(new DiApiErrorController().GetErrorDetails(errorCode.ToString(), errorText, isHana, SubscriptionController.SettingsFolder));
                }
                return true;
            }
            finally
            {
                company.Disconnect();
            }
        }
    }
}
