/// <summary>
/// How a BillBoard turns to the main camera: every frame, or once at Start.
/// </summary>
public enum Style
{
    PerFrame,
    OneTimeOnly,
}
