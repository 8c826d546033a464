// Inlocuitor al bibliotecii BarcodeLib (imaginea unui cod de bare): fiecare simbologie ceruta e desenata
// prin ZXing.Net; cele pe care ZXing nu le are (Code 11, PostNet, Standard 2 of 5, extensiile UPC)
// nu deseneaza nimic, ca UNSPECIFIED: Encode arunca exceptie, iar apelantul o inghite.
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace BarcodeLib
{
	public enum TYPE
	{
		UNSPECIFIED, UPCA, UPCE, UPC_SUPPLEMENTAL_2DIGIT, UPC_SUPPLEMENTAL_5DIGIT, EAN13, JAN13, EAN8, ITF14,
		Codabar, PostNet, BOOKLAND, CODE11, CODE39, CODE39Extended, CODE93, LOGMARS, MSI_Mod10,
		Interleaved2of5, Standard2of5, CODE128, CODE128A, CODE128B, CODE128C
	}

	public class Barcode
	{
		public string RawData = "";
		public bool IncludeLabel = false;

		public Image Encode(TYPE tip, string date, Color fata, Color fond)
		{
			BarcodeFormat format;
			switch (tip)
			{
				case TYPE.UPCA: format = BarcodeFormat.UPC_A; break;
				case TYPE.UPCE: format = BarcodeFormat.UPC_E; break;
				case TYPE.EAN13: case TYPE.JAN13: case TYPE.BOOKLAND: format = BarcodeFormat.EAN_13; break;
				case TYPE.EAN8: format = BarcodeFormat.EAN_8; break;
				case TYPE.ITF14: case TYPE.Interleaved2of5: format = BarcodeFormat.ITF; break;
				case TYPE.Codabar: format = BarcodeFormat.CODABAR; break;
				case TYPE.CODE39: case TYPE.CODE39Extended: case TYPE.LOGMARS: format = BarcodeFormat.CODE_39; break;
				case TYPE.CODE93: format = BarcodeFormat.CODE_93; break;
				case TYPE.MSI_Mod10: format = BarcodeFormat.MSI; break;
				case TYPE.CODE128: case TYPE.CODE128A: case TYPE.CODE128B: case TYPE.CODE128C: format = BarcodeFormat.CODE_128; break;
				default: throw new NotSupportedException("Simbologie nedesenata: " + tip);
			}
			RawData = date;
			BarcodeWriter w = new BarcodeWriter();
			w.Format = format;
			// eticheta = textul sub bare
			w.Options = new EncodingOptions { Width = 300, Height = 150, PureBarcode = !IncludeLabel };
			w.Renderer = new BitmapRenderer { Foreground = fata, Background = fond };
			return w.Write(date);
		}
	}
}
