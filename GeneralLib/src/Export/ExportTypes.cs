namespace GeneralLib.Export
{
    /// <summary>
    /// The lower-cased name is the format that ExcelUtil asks the report renderer for.
    /// </summary>
    public enum FileType
    {
        Csv,
        Excel,
        Html,
        PDF,
        Word
    }

    public enum HtmlTheme
    {
        Gray,
        Red,
        Blue,
        Green
    }
}
