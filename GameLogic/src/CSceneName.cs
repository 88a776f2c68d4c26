//场景名称定义
//修改时请同步修改Home.unity中的场景信息，用于重新加载时自动登录
public static class CSceneName
{
    //登录界面场景
    public static readonly string SceneName_Login = "Login01";

    //读取界面场景
    public static readonly string SceneName_Loading = "Loading01";

    //行星场景
    public static readonly string SceneName_Planet = "SphereField04";
    //行星场景信息
    public static readonly string SceneDataPath_Planet = "SceneData/SphereField04.scene";

    //家园场景
    public static readonly string SceneName_Home = "Home02";
}
