/*
 * Maps an error number to a name: below 2100 uses the shared lookup, 2100 to 2200 the item enum,
 * otherwise a labelled number.
 */
using System;

public class CItemSystemErr
{
    public static string Err2Str(int errID)
    {
        if (errID < 2100)
            return CErrorManagerErr.Err2Str(errID);
        
        if (errID <= 2200)
        {
            string errStr = System.Enum.GetName(typeof(EErrIDItemSystem), (EErrIDItemSystem)errID);
            if (errStr != null)
                return errStr;
        }
        
        return "CItemSystemErr : " + errID.ToString();
    }
}
