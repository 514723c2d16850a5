/*
 * Looks up known solutions for a DI-API error code by database type and turns them into error
 * details, falling back to one generic unknown-error entry when nothing matches. It also keeps a
 * semicolon-joined list of reasons already checked, in one temp-directory file per source, error
 * code and database. Save, load and delete all swallow failures, so a load returns an empty list
 * when the file is missing or unreadable. Save and load build the same path, so the same three
 * strings must be passed to find a saved list again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SBO.DiApiErrorHelper.Model;
using SBO.KnownError.Control;
using SBO.KnownError.Model;
using SBO.KnownErrors.Control;

namespace SBO.DiApiErrorHelper.Control;

public class DiApiErrorController
{
    private readonly KnownErrorSolutionController _knownErrorSolutionController;

    public DiApiErrorController()
    {
        _knownErrorSolutionController = new KnownErrorSolutionController();
    }

    public DiApiErrorDetails GetErrorDetails(string errorCode, string errorDescription, bool isHana, string directoryPath)
    {
        // Solutions are read through a KnownDiApiErrorController rooted at directoryPath; isHana
        // picks HANA, otherwise MSSql is used.
        var solutions = _knownErrorSolutionController
            .GetSolutionsForError(errorCode, isHana ? DatabaseType.HANA : DatabaseType.MSSql, new KnownDiApiErrorController(directoryPath));
        // With no match, a single placeholder entry is returned with a fixed id and a hint that
        // quotes the error code.
        if (!solutions.Any())
        {
            return new DiApiErrorDetails(errorCode, "https://www.vendor.example/Link/DiApiErrors", new[]
                {
                    new PossibleSolutions("Unknown", "Unknown Error from the SAP DI-API",
                        @$"Visit the More Info link + Search SAP notes for the error code '{errorCode}'",
                        LikelihoodOfThisBeingTheReason.FiftyFifty, "ed64465d-39c6-4ffb-9b7a-5819162f3609")
                })
            {
                ErrorDescription = errorDescription
            };
        }

        return ConvertSolution(solutions, errorCode, errorDescription);
    }

    /// <summary>
    /// Every known solution is given FiftyFifty and its reason as id, so that ticks are kept per
    /// reason; MoreInfo comes only from the first solution, and an empty list gives a null MoreInfo.
    /// </summary>
    public DiApiErrorDetails ConvertSolution(List<Solution> solutions, string errorCode, string errorDescription)
    {
        var possibleSolutions = new List<PossibleSolutions>();
        foreach (var solution  in solutions)
        {
            possibleSolutions.Add(new PossibleSolutions(solution.Reason, solution.ReasonDetails,
                solution.PossibleSolution, LikelihoodOfThisBeingTheReason.FiftyFifty, solution.Reason));
        }

        var first = solutions.FirstOrDefault();
        return new DiApiErrorDetails(errorCode,  first?.MoreInfo, possibleSolutions.ToArray())
        {
            ErrorDescription = errorDescription
        };
    }

    public void SaveCheckedAndTriedReasons(string source, string errorCode, string databaseName, List<string> testedReasons)
    {
        try
        {
            // Writing replaces any earlier list stored for the same source, error code and
            // database.
            File.WriteAllText(GetCheckAndTriedPath(source, errorCode, databaseName), string.Join(";", testedReasons));
        }
        catch
        {
            // Ignored
        }
    }

    public void DeleteCheckedAndTriedReasons(string source, string databaseName)
    {
        try
        {
            var files = GetAllCheckAndTriedPathsForDatabase(source, databaseName);
            foreach (var fileName in files)
            {
                // The catch wraps the whole loop, so one failed delete stops the remaining files
                // from being deleted.
                File.Delete(fileName);
            }
        }
        catch
        {
            // Ignored
        }
    }

    public List<string> LoadCheckedAndTriedReasonGuids(string source, string errorCode, string databaseName)
    {
        try
        {
            var path = GetCheckAndTriedPath(source, errorCode, databaseName);
            if (!File.Exists(path))
            {
                return [];
            }

            // RemoveEmptyEntries makes an empty file give an empty list rather than one blank
            // entry.
            return File.ReadAllText(path).Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
        catch
        {
            return [];
        }
    }

    private static List<string> GetAllCheckAndTriedPathsForDatabase(string source, string databaseName)
    {
        string fileName = source + "_*_" + databaseName + ".checkReasons";
        foreach (var c in Path.GetInvalidFileNameChars())
        {
            // '*' is kept so it stays a wildcard for any error code; for example, source 'A' and
            // database 'DB' search for 'A_*_DB.checkReasons'.
            if (c != '*'){ fileName = fileName.Replace(c.ToString(), "_BOY_"); }
        }
        return Directory.GetFiles(Path.GetTempPath(), fileName).ToList();
    }

    private static string GetCheckAndTriedPath(string source, string errorCode, string databaseName)
    {
        string fileName = source + "_" + errorCode + "_" + databaseName + ".checkReasons";
        foreach (var c in Path.GetInvalidFileNameChars())
        {
            // Every invalid file name character, including any in the error code, gets the same
            // replacement as in the delete search, so saved files still match that pattern.
            fileName = fileName.Replace(c.ToString(), "_BOY_");
        }
        return Path.GetTempPath() + "\\" + fileName;
    }
}
