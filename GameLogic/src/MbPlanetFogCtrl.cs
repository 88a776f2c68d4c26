/*
 * Sets fog, ambient light, sun light, the atmosphere sphere and the camera background from tables
 * indexed by ETimeZone. Start picks the zone (from the server hour when shifting is enabled, Noon
 * otherwise), applies it through InitFogAndAmbientLight and schedules _updateTimeZone each second,
 * which reapplies only when the zone changes. IsUnderGodMode picks between two branches: no fog
 * with the second ambient and sun tables and the atmosphere sphere, or linear fog with the first
 * tables and the camera background. Both branches turn the main player's light stick on at Night
 * and off otherwise.
 */
using UnityEngine;
using GameLogic;

public class MbPlanetFogCtrl : MonoBehaviour
{
    public bool IsUnderGodMode = false;

    /// <summary>
    /// Every table has one entry per zone in Morning, Noon, Afternoon, Night order and is indexed
    /// with (int)m_curTimeZone, so each needs four entries.
    /// </summary>
    protected readonly static Color32[] FogColorDef = { new Color32(255, 255, 255, 255), new Color32(60, 175, 255, 255), new Color32(116, 88, 110, 255), new Color32(0, 75, 90, 255) };
    protected readonly static Color32[] SkyboxColorDef = { new Color32(255, 255, 255, 255), new Color32(60, 175, 255, 255), new Color32(183, 77, 50, 255), new Color32(0, 75, 90, 255) };
    protected readonly static float[] fogDensityDef = { 0.1f, 0.01f, 0.05f, 0.05f };
    /// <summary>
    /// x is the fog start distance and y the end distance; Noon, for example, fades from 1 to 100
    /// units.
    /// </summary>
    protected readonly static Vector2[] fogDistanceDef = { new Vector2(1f, 20f), new Vector2(1f, 100f), new Vector2(1f, 35f), new Vector2(1f, 35f) };

    /// <summary>
    /// The first ambient and sun tables serve player mode, the second ones god mode.
    /// </summary>
    protected readonly static Color32[] AmbientLight1Def = { new Color32(37, 42, 53, 255), new Color32(135, 135, 135, 255), new Color32(128, 60, 20, 255), new Color32(35, 40, 45, 255) };
    protected readonly static Color32[] AmbientLight2Def = { new Color32(90, 95, 100, 255), new Color32(158, 149, 135, 255), new Color32(163, 80, 60, 255), new Color32(35, 40, 45, 255) };

    protected readonly static Color32[] Sunlight1Color = { new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(155, 121, 0, 255), new Color32(50, 75, 75, 255) };
    protected readonly static Color32[] Sunlight2Color = { new Color32(190, 230, 255, 255), new Color32(255, 255, 255, 255), new Color32(158, 133, 133, 255), new Color32(25, 55, 65, 255) };
    protected readonly static float[] Sunlight1Indensity = { 0.45f, 0.3f, 0.3f, 0.5f };
    protected readonly static float[] Sunlight2Indensity = { 0.3f, 0.5f, 0.5f, 0.5f };

    protected readonly static Color32 defaultAmbientLight = new Color32(158, 149, 135, 255);

    public Light SunLight;
    public MeshRenderer MRdAtomosphereSphere;
    /// <summary>
    /// The sphere only changes on enable when there are at least Count materials; a null entry
    /// hides the sphere in that zone.
    /// </summary>
    public Material[] MatAtomosphere;

    public enum ETimeZone : byte
    {
        Morning = 0,
        Noon,
        Afternoon,
        Night,
        Count
    }

    /// <summary>
    /// Stays Morning (0) until Start runs; Unity calls OnEnable before Start, so the first OnEnable
    /// uses the Morning ambient entry.
    /// </summary>
    private ETimeZone m_curTimeZone;
    /// <summary>
    /// Starts at Count, a value no real zone takes.
    /// </summary>
    private ETimeZone m_lastTimeZone = ETimeZone.Count;

    private bool m_isEnableTimeZoneShift = false;
    public bool IsEnableTimeZoneShift 
    {
        get { return m_isEnableTimeZoneShift; }
        set 
        {
            // Start is rerun only on a real change while active, so the new zone is applied at
            // once rather than on the next tick.
            bool bChanged = !(m_isEnableTimeZoneShift == value);

            m_isEnableTimeZoneShift = value;
            if (this.gameObject.activeInHierarchy && bChanged)
                this.Start();
        }
    }

    void Start()
    {
        m_curTimeZone = IsEnableTimeZoneShift ? S_DefineTimeZone() : ETimeZone.Noon;
        InitFogAndAmbientLight();

        // Canceling first keeps a rerun of Start from stacking a second repeating call.
        CancelInvoke("_updateTimeZone");
        InvokeRepeating("_updateTimeZone", 0, 1);
    }

    void OnEnable()
    {
        // Only the fog flag, ambient and atmosphere are set here; fog color, distances and sun
        // light keep their last applied values.
        if (IsUnderGodMode)
        {
            RenderSettings.fog = false;
            RenderSettings.ambientLight = AmbientLight2Def[(int)m_curTimeZone];
            _enableAtomosphere(true);
        }
        else
        {
            RenderSettings.fog = true;
            RenderSettings.ambientLight = AmbientLight1Def[(int)m_curTimeZone];
        }

        // Restores the timer that OnDisable cancels; on the first enable Start then cancels and
        // reschedules it, leaving one.
        if (!IsInvoking("_updateTimeZone"))
            InvokeRepeating("_updateTimeZone", 0, 1);
    }

    void OnDisable()
    {
        if (IsInvoking("_updateTimeZone"))
            CancelInvoke("_updateTimeZone");
        // Only god mode hides the sphere here; the camera clear flags stay as they were set.
        if (IsUnderGodMode)
        {
            _enableAtomosphere(false);
        }
    }

    void Update()
    {

    }

    void _updateTimeZone()
    {
        // With shifting on, hour 16 gives Noon and hour 17 Afternoon, so the first tick after that
        // hour reapplies everything.
        m_lastTimeZone = m_curTimeZone;
        m_curTimeZone = IsEnableTimeZoneShift ? S_DefineTimeZone() : ETimeZone.Noon;
        if (m_lastTimeZone != m_curTimeZone) InitFogAndAmbientLight();
    }

    public void InitFogAndAmbientLight()
    {
        // A disabled component applies nothing, even when reached through the setter's call to
        // Start.
        if (!enabled) return;
        // Guards the table indexes against a zone outside Morning to Night.
        if (m_curTimeZone < 0 || m_curTimeZone >= ETimeZone.Count) return;
        if (IsUnderGodMode)
        {
            Debug.Log("Init Light&Fog under god Mode");
            RenderSettings.fog = false;
            RenderSettings.ambientLight = AmbientLight2Def[(int)m_curTimeZone];

            if (SunLight != null)
            {
                SunLight.color = Sunlight2Color[(int)m_curTimeZone];
                SunLight.intensity = Sunlight2Indensity[(int)m_curTimeZone];
            }
            _enableAtomosphere(true);

            if (CPlayerManager.Instance.MainPlayer.gameObject != null)
            {
                MbPlayer player = CPlayerManager.Instance.MainPlayer.gameObject.GetComponent<MbPlayer>();
                if (player != null)
                {
                    if (m_curTimeZone == ETimeZone.Night)
                    {
                        player.PutOnLightStick();
                    }
                    else
                    {
                        player.PutOffLightStick();
                    }
                }
            }			
        }
        else
        {
            Debug.Log("Init Light&Fog under Player Mode");
            RenderSettings.fog = true;
            // Linear fog uses the start and end distances set below.
            RenderSettings.fogMode = FogMode.Linear;
            RenderSettings.fogColor = FogColorDef[(int)m_curTimeZone];
            RenderSettings.fogDensity = fogDensityDef[(int)m_curTimeZone];
            RenderSettings.fogStartDistance = fogDistanceDef[(int)m_curTimeZone].x;
            RenderSettings.fogEndDistance = fogDistanceDef[(int)m_curTimeZone].y;
            RenderSettings.ambientLight = AmbientLight1Def[(int)m_curTimeZone];

            if (SunLight != null)
            {
                SunLight.color = Sunlight1Color[(int)m_curTimeZone];
                SunLight.intensity = Sunlight1Indensity[(int)m_curTimeZone];
            }

            // With false, Night keeps the skybox and other zones clear to a solid color from
            // SkyboxColorDef.
            _enableSkybox(false);

            if (CPlayerManager.Instance.MainPlayer.gameObject != null)
            {
                MbPlayer player = CPlayerManager.Instance.MainPlayer.gameObject.GetComponent<MbPlayer>();
                if (player != null)
                {
                    if (m_curTimeZone == ETimeZone.Night)
                    {
                        player.PutOnLightStick();
                    }
                    else
                    {
                        player.PutOffLightStick();
                    }
                }
            }			
        }
    }

    /// <summary>
    /// Maps the server hour to a zone: 5–8 Morning, 9–16 Noon, 17–19 Afternoon and 20–4 Night, so
    /// hour 4 counts as Night; the initial Noon is always overwritten.
    /// </summary>
    static public ETimeZone S_DefineTimeZone()
    {
        ETimeZone t = ETimeZone.Noon;
        
        int hour = CServerTime.Now().Hour;
        if (hour >= 5 && hour < 9)  t = ETimeZone.Morning;
        else if (hour >= 9 && hour < 17) t = ETimeZone.Noon;
        else if (hour >= 17 && hour < 20) t = ETimeZone.Afternoon;
        else t = ETimeZone.Night;
        return t;
    }



    private void _enableAtomosphere(bool enable)
    {
        if (enable)
        {
            if (MRdAtomosphereSphere != null && MatAtomosphere != null && MatAtomosphere.Length >= (int)ETimeZone.Count)
            {
                Material mat = MatAtomosphere[(int)m_curTimeZone];
                if (mat != null)
                {
                    MRdAtomosphereSphere.material = mat;
                    MRdAtomosphereSphere.gameObject.SetActive(true);
                }
                else
                {
                    MRdAtomosphereSphere.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (MRdAtomosphereSphere != null)
                MRdAtomosphereSphere.gameObject.SetActive(false);
        }
    }

    private void _enableSkybox(bool enable)
    {
        // Only a Camera on this same object is changed; without one the call does nothing.
        Camera cam = this.gameObject.GetComponent<Camera>();
        if (cam)
        {
            if (enable)
            {
                cam.clearFlags = CameraClearFlags.Skybox;
            }
            else
            {
                if (m_curTimeZone == ETimeZone.Night)
                {
                    cam.clearFlags = CameraClearFlags.Skybox;
                }
                else
                {
                    cam.clearFlags = CameraClearFlags.SolidColor;
                    cam.backgroundColor = SkyboxColorDef[(int)m_curTimeZone];
                }
            }
        }
    }

    /// <summary>
    /// Applies the Night light-stick rule to the main player without touching any lighting.
    /// </summary>
    void Msg_OnPlayerLoad()
    {
        if (CPlayerManager.Instance.MainPlayer.gameObject != null)
        {
            MbPlayer player = CPlayerManager.Instance.MainPlayer.gameObject.GetComponent<MbPlayer>();
            if (player != null)
            {
                if (m_curTimeZone == ETimeZone.Night)
                {
                    player.PutOnLightStick();
                }
                else
                {
                    player.PutOffLightStick();
                }
            }
        }
    }


}
