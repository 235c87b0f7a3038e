using System;
using System.Diagnostics;
using BELMEVEL.Analytics;

// A caller's part: log to the console, read the server settings, encrypt a password and an XML fragment, build a script.
Trace.Listeners.Add(new ConsoleTraceListener());
LogClass.LogRequired = true;

var server = new AnalyticsServer("localhost", "2", "8080", "8081", "true");
Console.WriteLine(server.AdminServicePath);
Console.WriteLine(server.AnalyticsDbServicePath);
Console.WriteLine(server.UtilitiesServicePath);

var password = GlobalHelper.EncryptString("Pässword 1");
Console.WriteLine("Password back: " + GlobalHelper.DecryptString(password));

var fragment = new BELMEVELEncryption().EncryptXMLString("<Login>sa</Login><Password>p@ss</Password>");
Console.WriteLine("Fragment back: " + GlobalHelper.DecryptXMLString(fragment));

Console.WriteLine(GlobalHelper.GetScript(ScriptType.SelectSourceRecords, "GenMaster", 1, 2, "Company,GlCode", "", "A"));
