using System.IO;
using System.Windows.Forms;
using SBO.DiApiErrorHelper.Control;
using SBO.DiApiErrorHelper.Model;
using SBO.DiApiErrorHelper.View;

// Opens the DI API error dialog for the error code given on the command line (default -132).
var code = args.Length > 0 ? args[0] : "-132";
var details = new DiApiErrorController().GetErrorDetails(code, "Error from the DI API", false, Path.Combine(Path.GetTempPath(), "KnownErrors"));
Application.Run(new ShowDiApiErrorDetailsForm(new DiApiErrorException(details), "EXAMPLE", "SBODEMOUS", "Company: OEC Computers US (SBODEMOUS - MSSQL)",
    "sqlhost", "MSSQL", "sa", "manager"));
