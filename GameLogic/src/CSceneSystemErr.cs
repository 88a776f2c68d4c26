/*
 * Maps an error number to a name: below 1300 uses the shared lookup, 1300 to 1400 the scene enum,
 * otherwise a labelled number.
 */
using System;

public class CSceneSystemErr
{
    public static string Err2Str(int errID)
    {
        if (errID < 1300)
            return CErrorManagerErr.Err2Str(errID);

        if (errID <= 1400)
        {
            string errStr = System.Enum.GetName(typeof(EErrIDSceneSystem), (EErrIDSceneSystem)errID);
            if (errStr != null)
                return errStr;
        }

        return "CSceneSystemErr : " + errID.ToString();
    }
}
