using PelleVo.Calrivan;

namespace PelleVo
{
    /// <summary>
    /// Callback definition for OnBindingChanged events.
    /// </summary>
    /// <param name="action"></param>
    /// <param name="binding"></param>
    public delegate void CustomActionSetListener(string action, CalrivanActionSetBinding binding);
}
