/// <summary>
/// Two quality levels, plus a static setting that starts at High.
/// </summary>
public enum DeviceQualityLevel
{
    Low,
    High
}

public class QualitySetting
{
    public static DeviceQualityLevel deviceQualityLevel = DeviceQualityLevel.High;
}
