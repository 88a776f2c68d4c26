/// <summary>
/// Nested enums for operation codes and error codes; EEC_OK is zero.
/// </summary>
public class CDeviceEnum
{
    public enum EOperaterCode
    {
        EOC_MANUFACTURE,
    }

    public enum EErrorCode
    {
        EEC_OK,
        EEC_MANU_SLOT_FULL,
        EEC_MANU_ITEM_NOT_MATCH,
    }

}
