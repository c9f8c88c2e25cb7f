/*
 * Seven options, numbered in declaration order from None as 0 to Arr as 6.
 */
namespace Wpf.ViewModels
{
    public enum OptsJson
    {
        None,
        Val,
        Obj,
        Att,
        Prop,
        Sel,
        Arr
    }
}
