/*
 * Supplies three fixed known errors for the print-and-delivery report actions: file access denied,
 * a bad save path, and failing conditional-action SQL. Each factory creates an entry with a fixed
 * GUID, adds its causes and adds one solution whose link is MoreInfoBase plus a page name.
 * CreateKnownErrors builds a fresh list on every call.
 */
using SBO.KnownError;
using SBO.KnownError.Model;
using System.Collections.Generic;
using System.IO;

namespace SBO.KnownErrors.Control
{
	using KnownError = SBO.KnownError.Model.KnownError;

	public class B1PrintAndDeliveryKnownErrorsController : IKnownErrorController
	{
		const string MoreInfoBase = "https://www.elderix-it.com/Link/";

		public string Version { get; }
		public string FileName { get; }
		public string FilePath { get; }

		public B1PrintAndDeliveryKnownErrorsController(string directoryPath)
		{
			Version = "V1";
			FileName = Version + "_B1PrintAndDeliveryErrors.json";
			FilePath = Path.Combine(directoryPath, FileName);
		}

		public List<KnownError> CreateKnownErrors()
		{
			return new List<KnownError>
			{
				CreateFilePermissionKnownError(),
				CreateInvalidFilepathKnownError(),
				CreateConditionalActionSqlKnownError(),
			};
		}

		private KnownError CreateInvalidFilepathKnownError()
		{
			var knownError = new KnownError("c7d08abc-71a3-49a1-a899-cd63c54ce68d");
			// Two alternative causes, each of which is tied to the same invalid-path solution.
			knownError.AddCause(new Cause("The given path's format is not supported"));
			knownError.AddCause(new Cause("Could not find a part of the path"));
			knownError.AddSolution(new Solution("Invalid filepath",
				"Check path of used 'Report Action: Save' that it is a valid File Path",
				$"{MoreInfoBase}ErrorInvalidFilePath"));
			return knownError;
		}

		private KnownError CreateFilePermissionKnownError()
		{
			var knownError = new KnownError("745e7c7e-5ebe-4e95-9fc0-f562dfcafe19");
			// Marked as a regular expression, so .* stands for whatever path the message names.
			// For example, "Access to the path 'D:\Out\a.pdf' is denied" fits.
			knownError.AddCause(new Cause(@"Access to the path .* is denied", CompareType.RegEx));
			knownError.AddSolution(new Solution("File Permission error",
				"Check path of used 'Report Action: Save' that the user have access to it",
				$"{MoreInfoBase}ErrorAccessToFileDenied"));
			return knownError;
		}

		private KnownError CreateConditionalActionSqlKnownError()
		{
			var knownError = new KnownError("c8c3ffb6-c34d-46d3-9b5e-9c888e666699");
			// The .* lets the pattern fit any text that follows the fixed prefix, such as the
			// action's name.
			knownError.AddCause(new Cause(@"Failed to execute Conditional Action .*", CompareType.RegEx));
			knownError.AddSolution(new Solution("Incorrectly written Conditional Action SQL",
				"Check that the SQL in your Conditional Action is written correctly",
				$"{MoreInfoBase}ConditionalActionSql"));
			return knownError;
		}
	}
}
