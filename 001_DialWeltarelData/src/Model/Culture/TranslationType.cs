/*
 * Marks which text of an object a translatable content holds: name, number or description.
 */
namespace Dial.Weltarel.Data.Model.Culture
{
    public enum TranslationType
    {
        Name,
        Number,
        Description
    }
}
