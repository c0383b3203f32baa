using PdfSharpCore.Fonts;

namespace PDF
{
	/// <summary>
	/// PdfSharpCore's font resolver, where a family that is not installed is looked up under the name
	/// of a font with its metrics: "Arial", which the report styles ask for, as "Liberation Sans" on
	/// Linux, so the report keeps the layout it was designed with.
	/// </summary>
	internal class ReportFontResolver : PdfSharpCore.Utils.FontResolver
	{
		public override FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
		{
			NullIfFontNotFound = true;
			FontResolverInfo info = base.ResolveTypeface(familyName, isBold, isItalic);
			NullIfFontNotFound = false;
			return info ?? base.ResolveTypeface(familyName == "Arial" ? "Liberation Sans" : familyName, isBold, isItalic);
		}
	}
}
