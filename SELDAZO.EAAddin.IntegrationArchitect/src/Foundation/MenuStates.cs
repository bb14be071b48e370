namespace SELDAZO.EAAddin.IntegrationArchitect.Foundation
{
    /// <summary>
    /// The state of a menu item.
    /// </summary>
    [System.Flags]
    public enum MenuStates
    {
        Disabled = 0,
        Enabled = 1,
        Checked = 2
    }
}
