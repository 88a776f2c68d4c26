/*
 * Maps an error number to a name: below 3100 uses the shared lookup, 3100 to 3200 the mail enum,
 * otherwise a labelled number.
 */
using System;

public class CMailSystemErr
{
    public static string Err2Str(int errID)
    {
        if (errID < 3100)
            return CErrorManagerErr.Err2Str(errID);

        if (errID <= 3200)
        {
            string errStr = System.Enum.GetName(typeof(EErrIDMailSystem), (EErrIDMailSystem)errID);
            if (errStr != null)
                return errStr;
        }

        return "CMailSystemErr : " + errID.ToString();
    }
}
