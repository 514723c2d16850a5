using System;
using Common.Logging;
using ServerComponent.Shared.Control;

// Replaces Interop.SAPbobsCOM.dll beside ServerComponent.Shared.dll with InteropFiles\Interop.SAPbobsCOM_10_0.dll
// when the first saved subscription's last company is on SAP Business One 10; the log tells what happened.
new InteropFileController(new LogController()).TryReplaceInteropFile();
Console.WriteLine("Log: " + LogController.LogFolder);
