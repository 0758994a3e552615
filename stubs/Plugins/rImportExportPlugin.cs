// Stand-in for the clipboard plug-in rImportExportPlugin: ExportString puts the text on the
// clipboard, which here is a field the host or a test can read.
public static class rImportExportPlugin
{
	/// <summary>The text last put on the clipboard.</summary>
	public static string Clipboard { get; private set; }

	public static void ExportString(string text) { Clipboard = text; }
}
