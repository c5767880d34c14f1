namespace DevExpress.UserSkins
{
    /// <summary>
    /// Names the assembly of the project's skins (Melnotro.Controls.Skins), which Style registers
    /// with the skin manager.
    /// </summary>
    public static class MelnotroSkins
    {
    }
}
