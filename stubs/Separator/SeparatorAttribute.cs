// Stand-in for the inspector separator attribute: a label in the editor, nothing at run time.
using System;

[AttributeUsage(AttributeTargets.Field)]
public class SeparatorAttribute : Attribute
{
    public SeparatorAttribute(string title)
    {
    }
}
