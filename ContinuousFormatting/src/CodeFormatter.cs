/*
 * Names the three code formatters that a value of this type can select.
 */
using System.Xml.Serialization;

namespace FenreRix.ContinuousFormatting
{
    public enum CodeFormatter
    {
        VisualStudio,
        ReSharper,
        CodeRush
    }
}
