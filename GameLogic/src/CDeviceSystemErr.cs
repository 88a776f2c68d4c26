/*
 * Maps an error number to a name: below 4100 uses the shared lookup, 4100 to 4200 the device enum,
 * otherwise a labelled number.
 */
using System;

public class CDeviceSystemErr
{
    public static string Err2Str(int errID)
    {
        if (errID < 4100)
            return CErrorManagerErr.Err2Str(errID);
        
        if (errID <= 4200)
        {
            string errStr = System.Enum.GetName(typeof(EErrIDDeviceSystem), (EErrIDDeviceSystem)errID);
            if (errStr != null)
                return errStr;
        }
        
        return "CDeviceSystemErr : " + errID.ToString();
    }
}
