/*
 * Maps an error number to a name: below 2300 uses the shared lookup, 2300 to 2400 the task enum,
 * otherwise a labelled number.
 */
using System;

public class CTaskSystemErr
{
    public static string Err2Str(int errID)
    {
        if (errID < 2300)
            return CErrorManagerErr.Err2Str(errID);
        
        if (errID <= 2400)
        {
            string errStr = System.Enum.GetName(typeof(EErrIDTaskSystem), (EErrIDTaskSystem)errID);
            if (errStr != null)
                return errStr;
        }
        
        return "CTaskSystemErr : " + errID.ToString();
    }
}
