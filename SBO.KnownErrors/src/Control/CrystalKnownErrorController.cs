/*
 * Supplies the fixed known errors for report generation. Each factory makes one entry with a fixed
 * ID, one or more cause strings and a single solution. Several entries list a message in both
 * English and Danish so that either wording fits, and a few causes are marked as regular
 * expressions. The same cause text can appear in more than one entry, as the ClientDoc Open string
 * does for both the access-denied and the file-not-found entries. CreateKnownErrors returns a new
 * list of all eight entries on each call.
 */
using System.Collections.Generic;
using System.IO;
using SBO.KnownError;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
	using KnownError = SBO.KnownError.Model.KnownError;

	public class CrystalKnownErrorController : IKnownErrorController
	{
		public string Version { get; }
		public string FileName { get; }
		public string FilePath { get; }

		/// <summary>
		/// FileName is always "V1_CrystalReportErrors.json", joined to directoryPath by
		/// Path.Combine.
		/// </summary>
		public CrystalKnownErrorController(string directoryPath)
		{
			Version = "V1";
			FileName = Version + "_CrystalReportErrors.json";
			FilePath = Path.Combine(directoryPath, FileName);
		}

		public List<KnownError> CreateKnownErrors()
		{
			return new List<KnownError>
			{
				CreateAccessIsDeniedKnownError(),
				CreateCannotFindFileKnownError(),
				CreateMissingParametersKnownError(),
				CreateFontIsNotCompatibleKnownError(),
				CreateInvalidArgumentForDatabase(),
                CreateBarCodeNotWorking(),
				CreateDocumentHasNotBeenOpened(),
                CreateCrystalNoLongerInDatabase(),
            };
		}

		private KnownError CreateMissingParametersKnownError()
		{
			var knownError = new KnownError("381a1fc0-9ce2-4777-bfe8-ca0185984cd8");
			// The Danish and English wordings of the missing-parameter message and the exception
			// type name are three alternative causes for one solution.
			knownError.AddCause(new Cause("Manglende parameterværdier"));
			knownError.AddCause(new Cause("Missing Parameter Values"));
			knownError.AddCause(new Cause("CrystalDecisions.CrystalReports.Engine.ParameterFieldCurrentValueException"));
			knownError.AddSolution(new Solution("Missing/Incorrect Crystal Report Parameters",
				"Go to your Crytal Report Definition, Press the Refresh parameters button and make sure all needed parameters have a value", 
				"https://www.elderix-it.com/Link/CrystalMissingParameters"));
			return knownError;
		}

		private KnownError CreateFontIsNotCompatibleKnownError()
		{
			var knownError = new KnownError("57a236fc-e739-4fdc-98b3-8df1cd750b38");
			// Compared as a regular expression, but it holds no pattern characters, so it fits
			// only its plain text.
			knownError.AddCause(new Cause("Special Font that is not compatible with PDF is used", CompareType.RegEx));
			knownError.AddCause(new Cause("Selected exporter does not support one of the features used in this report"));
			knownError.AddSolution(new Solution("Font not compatible with PDF export",
				"Open your Crystal Report and change used fonts in to one standard TrueType fonts", 
				"https://www.elderix-it.com/Link/CrystalTrueTypeFont"));
			return knownError;
		}

		private KnownError CreateAccessIsDeniedKnownError()
		{
			var knownError = new KnownError("9482af59-5ab1-4373-a34d-afa29819aaf9");
			knownError.AddCause(new Cause("Access is denied"));
			// Also listed under the file-not-found entry, so a message containing only this text
			// fits both entries.
			knownError.AddCause(new Cause("CrystalDecisions.ReportAppServer.ClientDoc.ReportClientDocumentClass.Open"));
			knownError.AddCause(new Cause("JRC Engine"));
			knownError.AddSolution(new Solution("You do not have access to the Crystal Report path defined in the Crystal Report Definition",
                @"Check the windows File permissions to the Crystal report Path. You (Local System User in case of server component) needs anonymous read/write access to the file", 
				"https://www.elderix-it.com/Link/CrystalAccessDenied"));
			return knownError;
		}

        private KnownError CreateCannotFindFileKnownError()
		{
			var knownError = new KnownError("926a4c96-c357-44ab-a64b-d8e746ad1a69");
			knownError.AddCause(new Cause("The system cannot find the file specified."));
			// Danish wording of a failed report load, alongside the English "Load Report Failed"
			// two lines below.
			knownError.AddCause(new Cause("Indlæsning af rapport mislykkedes."));
            knownError.AddCause(new Cause("CrystalDecisions.ReportAppServer.ClientDoc.ReportClientDocumentClass.Open"));
            knownError.AddCause(new Cause("Load Report Failed"));
            knownError.AddSolution(new Solution("The Crystal Report path defined in the Crystal Report Definition does not exist.",
                "Check and verify that the Crystal Exist in the specified path",
                "https://www.elderix-it.com/Link/CrystalLoadReportFailed"));
			return knownError;
		}

	    private KnownError CreateInvalidArgumentForDatabase()
	    {
	        var knownError = new KnownError("60127e0e-20a1-4645-ab2e-462e707f5ec2");
	        knownError.AddCause(new Cause("Invalid argument for database"));
	        // Danish wording of the same database-argument message.
	        knownError.AddCause(new Cause("Ugyldigt argument for database"));
	        knownError.AddSolution(new Solution("Crystal Report reference fields not in database (Most likely do to SELECT *)",
	            "Go to your Crytal Report and do a 'Database > Verify Database' or stop using SELECT *",
	            "https://www.elderix-it.com/Link/InvalidArgumentForDatabase"));
	        return knownError;
	    }

        private KnownError CreateBarCodeNotWorking()
        {
            var knownError = new KnownError("60127e0e-20a1-4645-ab2e-462e707g5ex4");
            // The escaped dot requires a literal ".rpt". For example, "Error in file Invoice.rpt"
            // fits, but "Error in file Invoice_rpt" does not. The next line is the English form.
            knownError.AddCause(new Cause(@"Fejl i filen .*\.rpt", CompareType.RegEx));
            knownError.AddCause(new Cause(@"Error in file .*\.rpt", CompareType.RegEx));
            // Only a reason and a solution are passed, so this entry carries no separate more-info
            // link.
            knownError.AddSolution(new Solution("The Font used for bar codes is missing (if any is used)",
                "Restart the server"));
            return knownError;
        }

        private KnownError CreateDocumentHasNotBeenOpened()
        {
            var knownError = new KnownError("60127e0e-20a1-4645-ab2e-462e707g5er5");
            // The cause includes the exception type and the error code text, so only a message
            // with that exact wording fits.
            knownError.AddCause(new Cause("System.Runtime.InteropServices.COMException (0x8004180B): Document has not been opened"));
            // As with the bar-code entry, there is no separate link argument; the article address
            // sits inside the solution text.
            knownError.AddSolution(new Solution("(You only get this error is you are running SAP 9.3 PL04 or higher) This is due to a change from SAP where they updated Crystal Report runtime to a new version",
                "Please see this article for the full details on how the different Elderix product resolve this problem: https://support.elderix-it.com/hc/en-us/articles/360001157008"));
            return knownError;
        }

        private KnownError CreateCrystalNoLongerInDatabase()
        {
            var knownError = new KnownError("00c14bc8-4aec-4290-a942-1d3aef771297");
            // Fits the blob-retrieval failure that appears when the stored report can no longer be
            // read from the database.
            knownError.AddCause(new Cause("CCompanyServices::SaveBlobToFile Failed to retrieve blob, Error Code: '-2028'"));
            knownError.AddSolution(new Solution(
                "The Crystal report you are trying to use is no longer exists in the database",
                "Please check the Crystal report definition an select a crystal there exists or upload a new one to use",
                "https://www.elderix-it.com/Link/SaveBlobToFile"
            ));
            return knownError;
        }
    }
}
