namespace DesktopClient
{
    /// <summary>
    /// How the property window is used: adding a new object (the default), viewing one object,
    /// modifying the selected objects, or previewing an attribute layout.
    /// </summary>
    public enum PropertyWindowMode
    {
        Create,
        SingleObjectView,
        Modify,
        Preview
    }
}
