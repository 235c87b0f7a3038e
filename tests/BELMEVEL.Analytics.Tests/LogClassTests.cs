/*
 * Checks that GlobalHelper writes start, end and failure lines through Trace only while
 * LogClass.LogRequired is set, capturing Trace output with a temporary listener.
 */
using System;
using System.Diagnostics;
using System.IO;
using BELMEVEL.Analytics;
using Xunit;

public class LogClassTests
{
    /// <summary>
    /// The finally block clears the flag and removes the listener even when action throws, so
    /// neither static setting leaks into other tests; Flush pushes buffered text to the writer
    /// before it is read.
    /// </summary>
    private static string Log(bool logRequired, Action action)
    {
        var writer = new StringWriter();
        var listener = new TextWriterTraceListener(writer);
        Trace.Listeners.Add(listener);
        LogClass.LogRequired = logRequired;
        try
        {
            action();
        }
        finally
        {
            LogClass.LogRequired = false;
            Trace.Listeners.Remove(listener);
            listener.Flush();
        }
        return writer.ToString();
    }

    [Fact]
    public void GetScriptWritesStartAndEndLines()
    {
        var log = Log(true, () => GlobalHelper.GetScript(ScriptType.DeleteTempRecords, "ArCustomer", 1, 2));

        // Parameters are logged as type, site, company, table, unlike GetScript's argument order.
        Assert.Contains("BELMEVEL.Analytics.GlobalHelper.GetScript started (DeleteTempRecords, 1, 2, ArCustomer)", log);
        Assert.Contains("BELMEVEL.Analytics.GlobalHelper.GetScript ended", log);
    }

    [Fact]
    public void FailingCallWritesExceptionLineAndStillThrows()
    {
        Exception thrown = null;
        // Record.Exception catches the throw inside Log, so the log is still returned for
        // checking.
        var log = Log(true, () => thrown = Record.Exception(() => GlobalHelper.DecryptXMLString("bm90IGEgY2lwaGVy")));

        Assert.NotNull(thrown);
        Assert.Contains("BELMEVEL.Analytics.GlobalHelper.DecryptXMLString failed", log);
        Assert.Contains(thrown.Message, log);
    }

    [Fact]
    public void NothingIsWrittenWhenLogIsOff()
    {
        Assert.Equal(string.Empty, Log(false, () => GlobalHelper.GetScript(ScriptType.DeleteTempRecords, "ArCustomer", 1, 2)));
    }
}
