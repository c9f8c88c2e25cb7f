/*
 * Names three script languages, PowerShell, WSH and DOS, numbered 0 to 2 in declaration order.
 */
namespace Wpf.ViewModels.Dialog
{
    public enum ScriptLanguage
    {
        PowerShell,
        WSH,
        DOS,
    }
}
