using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;

namespace PDF
{
	/// <summary>
	/// Images of the report from files: MigraDocCore takes an image source, which is made from the
	/// file through ImageSharp.
	/// </summary>
	internal static class ImageExtensions
	{
		static ImageExtensions()
		{
			if (ImageSource.ImageSourceImpl == null)
				ImageSource.ImageSourceImpl = new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
		}

		public static Image AddImage(this Paragraph paragraph, string fileName)
		{
			return paragraph.AddImage(ImageSource.FromFile(fileName));
		}

		public static Image AddImage(this Cell cell, string fileName)
		{
			return cell.AddImage(ImageSource.FromFile(fileName));
		}
	}
}
