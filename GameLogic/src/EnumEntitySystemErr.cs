/// <summary>
/// 角色信息系统的返回值; Success 即 EErrIDEntitySystem.EEID_ENTITYSYSTEM_ERROR_OK.
/// </summary>
public enum EnumEntitySystemErr
{
	Success = (int)EErrIDEntitySystem.EEID_ENTITYSYSTEM_ERROR_OK,
}
