using System;
using System.Globalization;
using System.Net;
using System.Xml;

namespace MimeDor.GetCurs
{
	/// <summary>
	/// Monedele serviciului web de curs (cele numite de CursAct).
	/// </summary>
	public enum IDMoneda { ATS, AUD, BEF, CAD, CHF, CZK, DEM, DKK, EGP, ESP, EUR, FIM, FRF, GBP, GRD, HUF, IEP, ITL, JPY, MDL, NLG, NOK, PLN, PTE, SEK, TRL, TRY, USD, XAU, XDR, XEU }

	/// <summary>
	/// Clientul serviciului web de curs, al doilea izvor al lui CursAct dupa BNR: cursul pe unitate al
	/// monedei la data ceruta. Nelegatura cu serverul da WebException.
	/// </summary>
	public class Curs
	{
		public string Url = "http://www.infovalutar.ro/curs.asmx";

		public double GetValue(DateTime dt, IDMoneda Moneda)
		{
			WebRequest req = WebRequest.Create(Url + "/GetValue?dt=" + dt.ToString("yyyy-MM-dd") + "&Moneda=" + Moneda.ToString());
			using (WebResponse r = req.GetResponse())
			{
				XmlDocument x = new XmlDocument();
				x.Load(r.GetResponseStream());
				return Convert.ToDouble(x.DocumentElement.InnerText, CultureInfo.InvariantCulture);
			}
		}
	}
}
