/// <summary>
/// A "config" entry of the config3d section of AudioConfig.xml.
/// </summary>
public class CSAudio3DConfig
{
    public float DopplerLevel;
    public float MinDistance;
    public float MaxDistance;
    public float SpatialBlend;
    public float Spread;
    public string CurveKey = string.Empty;
}
