/*
 * Returns fixed English texts for the labels and checkboxes of the text editor's advanced options
 * page, one read-only property per control, each a literal string.
 */
namespace Devart.SytaTor.CommonServices
{
	/// <summary>
	/// Texts of the shell's common option pages.
	/// </summary>
	internal static class CommonServicesRes
	{
		/// <summary>
		/// An '&amp;' marks the next letter as the control's access key in WinForms, e.g.
		/// "Outlinin&amp;g" shows g underlined for Alt+G.
		/// </summary>
		internal static string TextEditorAdvancedOptions_lbOutlining_Text { get { return "Outlinin&g"; } }
		internal static string TextEditorAdvancedOptions_cbOuliningOnOpen_Text { get { return "&Enter outlining mode when files open"; } }
		internal static string TextEditorAdvancedOptions_cbCollapseRegionsOnOpen_Text { get { return "Collapse --region &blocks when files open"; } }
		internal static string TextEditorAdvancedOptions_lbSyntax_Text { get { return "Syntax highlighting"; } }
		internal static string TextEditorAdvancedOptions_cbHighlightSelects_Text { get { return "&Highlight SELECT statements"; } }
		internal static string TextEditorAdvancedOptions_cbUnderlineSyntaxErrors_Text { get { return "&Underline errors in the editor"; } }
	}
}
