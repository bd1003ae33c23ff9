namespace PelleVo.Utilities
{
    /// <summary>
    /// Callback definition used for the OnDefault event.
    /// </summary>
    /// <param name="args"></param>
    public delegate void DefaultHandler(DefaultArguments args);
}
