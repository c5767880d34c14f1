namespace WindowsApi;

/// <summary>The device context mapping modes (SetMapMode).</summary>
public enum tagMapMode
{
    MM_ANISOTROPIC = 8,
}
