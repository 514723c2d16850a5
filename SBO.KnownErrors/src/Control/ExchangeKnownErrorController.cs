/*
 * Supplies the fixed known errors for sending mail through an Exchange server. They cover bad
 * credentials, a wrong server URL, bad client or tenant IDs, failed modern authentication,
 * multi-factor requirements and a general request exception. Most entries come from private
 * factories; the last is built inline through the public CreateKnownError helper. Links default to
 * the shared MoreInfo page, while setup-related entries point to a separate setup page. The list
 * is rebuilt on each call.
 */
using System.Collections.Generic;
using System.IO;
using SBO.KnownError;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
	using KnownError = SBO.KnownError.Model.KnownError;

	public class ExchangeKnownErrorController : IKnownErrorController
	{
		const string MoreInfo = "https://www.elderix-it.com/Link/EmailErrors";

		public string Version { get; }
		public string FileName { get; }
		public string FilePath { get; }

		/// <summary>
		/// FileName is always "V1_KnownExchangeErrors.json" under directoryPath.
		/// </summary>
		public ExchangeKnownErrorController(string directoryPath)
		{
			Version = "V1";
			FileName = Version + "_KnownExchangeErrors.json";
			FilePath = Path.Combine(directoryPath, FileName);
		}

		public List<KnownError> CreateKnownErrors()
		{
			// The final entry's cause names the general request-exception type rather than a
			// specific message.
			return new List<KnownError>
			{
				CreateExchangeTheRequestFailedKnownError(),
				CreateExchangeInvalidUrlKnownError(),
				CreateExchangeInvalidClientIdKnownError(),
				CreateExchangeInvalidTenantIdKnownError(),
				CreateExchangeInvalidClientIdTenantIdCombinationKnownError(),
				CreateExchangeModernAuthenticationFailureKnownError(),
				CreateExchangeModernAuthenticationMultiFactorKnownError(),
				CreateKnownError("8ef1ec6f-63a9-4fb9-a0fe-3e5fe7537cd5",
					"Microsoft.Exchange.WebServices.Data.ServiceRequestException",
					"Invalid Exchange Configuration",
					"Check your Microsoft Exchange Configuration. Send a test email and if still not working contact your Exchange Provider",
					MoreInfo),
			};
		}

		private KnownError CreateExchangeTheRequestFailedKnownError()
		{
			var knownError = new KnownError("8ef1ec6f-63a9-4fc9-a0de-3e5fe7537cd5");
			// Both the 401 and the 404 request failures lead to the credentials solution.
			knownError.AddCause(new Cause("The request failed. The remote server returned an error: (401) Unauthorized."));
			knownError.AddCause(new Cause("The request failed. The remote server returned an error: (404) Not Found."));
			knownError.AddSolution(new Solution("Exchange - Missing/Incorrect/Not authorized Credentials",
				"In Report Action > Exchange Settings enter/update your credentials. If still not working please check with Exchange Provider if credentials are allowed to send via Exchange API",
				MoreInfo));
			return knownError;
		}

		private KnownError CreateExchangeInvalidUrlKnownError()
		{
			var knownError = new KnownError("8ef1ac6f-63e9-4fc9-a0de-3e5fe7537cd5");
			// The same 404 text is also a cause of the credentials entry above, so a 404 message
			// fits both entries.
			knownError.AddCause(new Cause("The request failed. The remote server returned an error: (404) Not Found."));
			knownError.AddCause(new Cause("Invalid URI: The format of the URI could not be determined"));
			knownError.AddCause(new Cause("The response received from the service didn't contain valid XML"));
			knownError.AddCause(new Cause("The request failed. The underlying connection was closed: An unexpected error occurred on a send"));
			// The solution text carries an example asmx address for hosted mailboxes.
			knownError.AddSolution(new Solution("Exchange - Incorrectly entered Exchange Server URL",
				"In Report Action > Exchange Settings enter correct asmx url (Example Office 365 use https://outlook.office365.com/EWS/Exchange.asmx)",
				MoreInfo));
			return knownError;
		}

        private KnownError CreateExchangeInvalidClientIdKnownError()
        {
            var knownError = new KnownError("d995e90a-5260-444e-ae54-26c30ea85ee1");
            // Fits the message stating that the configured ClientId is not a GUID.
            knownError.AddCause(new Cause("ClientId is not a Guid"));
            knownError.AddSolution(new Solution("Exchange - Missing/Incorrect ClientId",
                "In Report Action > Exchange Settings enter/update your ClientId.",
                "https://www.elderix-it.com/Link/ModernExchangeSetup"));
            return knownError;
        }

        private KnownError CreateExchangeInvalidTenantIdKnownError()
        {
            var knownError = new KnownError("cdcba2d4-c988-4fa0-8083-202b5b51d5ee");
            // Matches a fragment of the authentication service's tenant advice rather than a full
            // message.
            knownError.AddCause(new Cause("Check to make sure you have the correct tenant ID"));
            knownError.AddSolution(new Solution("Exchange - Missing/Incorrect Tenant Id",
                "In Report Action > Exchange Settings enter/update your Tenant Id.",
                "https://www.elderix-it.com/Link/ModernExchangeSetup"));
            return knownError;
        }

        private KnownError CreateExchangeInvalidClientIdTenantIdCombinationKnownError()
        { 
            var knownError = new KnownError("cdcba2d4-c988-4fa0-8083-202b5b51d5ee");
            // Uses the whole consent and wrong-tenant explanation as a single cause string.
            knownError.AddCause(new Cause("This can happen if the application has not been installed by the administrator of the tenant or consented to by any user in the tenant. You may have sent your authentication request to the wrong tenant."));
            knownError.AddSolution(new Solution("Exchange - Missing/Incorrect ClientId or Tenant Id",
                "In Report Action > Exchange Settings confirm your Client Id andTenant Id is correct.",
                "https://www.elderix-it.com/Link/ModernExchangeSetup"));
            return knownError;
        }

        private KnownError CreateExchangeModernAuthenticationFailureKnownError()
        {
            var knownError = new KnownError("d995e90a-5260-444e-ae54-26c30ea85ee1");
            // Pairs the failure text with the MSAL exception type, in the "--->" form that .NET
            // uses when it writes out an inner exception.
            knownError.AddCause(new Cause("Authentication Failure ---> Microsoft.Identity.Client.MsalServiceException"));
            knownError.AddSolution(new Solution("Exchange - Missing/Incorrect Credentials",
                "In Report Action > Exchange Settings enter/update your Credentials.",
                MoreInfo));
            return knownError;
        }

        private KnownError CreateExchangeModernAuthenticationMultiFactorKnownError()
        {
            var knownError = new KnownError("d995e90a-5260-444e-ae54-26c30ea85ee1");
            // Lower-case fragment of the multi-factor refusal message.
            knownError.AddCause(new Cause("you must use multi-factor authentication to access"));
            knownError.AddSolution(new Solution("Exchange - Provided credentials requires multi factor authentication (not supported)",
                "In Report Action > Exchange Settings use Credentials, there do not have  multi factor authentication enabled.",
                "https://www.elderix-it.com/Link/ModernExchangeSetup"));
            return knownError;
        }

        /// <summary>
        /// Builds a one-cause, one-solution entry.
        /// </summary>
        public KnownError CreateKnownError(string id, string cause, string reason, string solution, string moreInfo)
		{
			// The id is used exactly as given, and reason, solution and moreInfo go to the
			// three-string Solution constructor.
			var knownError = new KnownError(id);
			knownError.AddCause(new Cause(cause));
			knownError.AddSolution(new Solution(reason, solution, moreInfo));
			return knownError;
		}
	}
}
