/*
 * Maps an error number to a name: below 1100 uses the shared lookup, 1100 to 1200 the login enum,
 * otherwise a labelled number.
 */
using System;

public class CLoginSystemErr
{
    public static string Err2Str(int errID)
    {
        if (errID < 1100)
            return CErrorManagerErr.Err2Str(errID);

        if (errID <= 1200)
        {
            string errStr = System.Enum.GetName(typeof(EErrIDLoginSystem), (EErrIDLoginSystem)errID);
            if (errStr != null)
                return errStr;
        }

        return "CLoginSystemErr : " + errID.ToString();
    }
}
