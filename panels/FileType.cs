namespace UndoIt
{
    /// <summary>
    /// The extensions that the type panel scans for.
    /// </summary>
    public enum FileType
    {
        doc, xls, ppt, pdf, mp3, mp4, cs, dll, html, iso, ico, js, jpg, log, png, rar, txt, xml
    }
}
