/*
 * Maps an error number to a name: below 2700 uses the shared lookup, 2700 to 2800 the booth enum,
 * otherwise a labelled number.
 */
using System;

public class CBoothSystemErr
{
    public static string Err2Str(int errID)
    {
        if (errID < 2700)
            return CErrorManagerErr.Err2Str(errID);

        if (errID <= 2800)
        {
            string errStr = System.Enum.GetName(typeof(EErrIDBoothSystem), (EErrIDBoothSystem)errID);
            if (errStr != null)
                return errStr;
        }

        return "CBoothSystemErr : " + errID.ToString();
    }
}
