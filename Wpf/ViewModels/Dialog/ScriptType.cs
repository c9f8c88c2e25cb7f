/*
 * Two script choices, Full and Single, numbered 0 and 1 in declaration order.
 */
namespace Wpf.ViewModels.Dialog
{
    public enum ScriptType {
        Full,
        Single
    }

}
