/*
 * The subsystem error lookups fall back to this shared lookup, which names a number from the range
 * enum or labels it. A helper also reports the calling method's source file and line from a stack
 * trace.
 */
using System;
using System.IO;
using System.Diagnostics;

public class CErrorManagerErr
{
    public static string GetCodeLineAndFileName()
    {
        StackTrace st = new StackTrace(true);
        StackFrame sf = st.GetFrame(1);
        return string.Format("File: {0}, Line: {1}", sf.GetFileName(), sf.GetFileLineNumber());
    }

    public static string Err2Str(int errID)
    {
        string errString = System.Enum.GetName(typeof(EErrorRange), (EErrorRange)errID);
        if (errString == null)
            errString = "CErrorManagerErr : " + errID.ToString();

        return errString;
    }
}
