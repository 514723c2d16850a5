using System;
using System.IO;
using SBO.KnownError;
using SBO.KnownError.Control;
using SBO.KnownError.Model;

// Looks an error text up in a named catalogue, e.g.:
//   mono KnownErrorLookup.exe KnownDiApiErrorController "-132" HANA
var type = typeof(IKnownErrorController).Assembly.GetType("SBO.KnownErrors.Control." + args[0], true);
var catalogue = (IKnownErrorController)Activator.CreateInstance(type, Path.Combine(Path.GetTempPath(), "KnownErrors"));
var databaseType = args.Length > 2 ? (DatabaseType)Enum.Parse(typeof(DatabaseType), args[2]) : DatabaseType.MSSql;
foreach (var solution in new KnownErrorSolutionController().GetSolutionsForError(args[1], databaseType, catalogue))
{
    Console.WriteLine($"{solution.Reason}: {solution.PossibleSolution} ({solution.MoreInfo})");
}
