namespace PelleVo
{
    /// <summary>
    /// Callback defenition used to determine what should happen if a single parameter inside of a setting view have been changed.
    /// </summary>
    /// <param name="paramater_name"></param>
    public delegate void ParameterChangedListener(string paramater_name);
}
