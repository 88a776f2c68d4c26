/*
 * Maps an error number to a name: below 1200 uses the shared lookup, 1200 to 1300 the entity enum,
 * otherwise a labelled number.
 */
using System;

public class CEntitySystemErr
{
    public static string Err2Str(int errID)
    {
        if (errID < 1200)
            return CErrorManagerErr.Err2Str(errID);

        if (errID <= 1300)
        {
            string errStr = System.Enum.GetName(typeof(EErrIDEntitySystem), (EErrIDEntitySystem)errID);
            if (errStr != null)
                return errStr;
        }

        return "CEntitySystemErr : " + errID.ToString();
    }
}
