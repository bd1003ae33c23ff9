namespace PelleVo
{
    /// <summary>
    /// Callback definition used to determine what should happen if a single parameter inside of a setting view have been changed.
    /// </summary>
    /// <param name="parameter_name"></param>
    public delegate void ParameterChangedListener(string parameter_name);
}
