using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Schema date.sql: baza creata de pornire primeste scrierile programului si le da inapoi citirilor lui.</summary>
	public class SchemaTeste
	{
		// (scrierea unei ferestre, sau insertul coloanelor citite unde programul doar citeste; citirea programului; randurile asteptate)
		static readonly (string, string, string)[] Date =
		{
			("update admin set Valoare='2' where Nume='IdFirma'", "select Valoare from admin where Nume='IdFirma'", "2"),
			("delete from LastDate", "select count(*) from LastDate", "1"),
			("insert into date_firma (Valoare,IdVal,IdFirma) values ('smtp.ex.ro','500','1')", "select Valoare from date_firma where IdVal=500 and IdFirma=1", "smtp.ex.ro"),
			("insert into useri (Tip) values ('a')", "select Tip from useri", "a"),
			("insert into jurnal (IdFirma,Utilizator,Zi,Luna,An,Ora,Tip,Obs) values ('1','ana',15,3,2024,'10:20:30','Firma noua','obs')", "select Utilizator,Zi,Luna,An,Ora,Tip,Obs from jurnal where IdFirma=1", "ana|15|3|2024|10:20:30|Firma noua|obs"),
			("insert into codbare (IdFirma,IdMod,Nume,Valoare) values ('1','2','Latime','40')", "select Nume,Valoare from codbare where IdFirma='1' and IdMod=2", "Latime|40"),
			("insert into model_factura (Nume) values ('Model A')", "select Nume,Id from model_factura order by Nume collate nocase", "Model A|1"),
			("insert into model_ex (E1,E2,IdMod) values ('Cod','X1','1')", "select E1,E2,Id from model_ex where Idmod=1 order by E1", "Cod|X1|1"),
			("insert into valute (Valuta) values ('HUF')", "select Valuta from valute order by Valuta", "CHF;EUR;GBP;HUF;USD"),
			("insert into curs (An,Luna,Zi,Valuta,Valoare) values ('2024','3','15','EUR','4.9735')", "select Valoare from curs where An=2024 and Luna=3 and Zi=15 and Valuta='EUR'", "4.9735"),
			("insert into cote_tva (TVA) values ('19%')", "select Id,TVA from cote_tva order by TVA", "1|19%"),
			("delete from plaje where IdFirma=1", "select count(*) from plaje", "0"),
			("delete from tipizat where IdFirma=1", "select count(*) from tipizat", "0"),
			("insert into clienti (Nume,CodFiscal,NrReg,Sediu,Judet,Cont,Banca,IdFirma,PF) values ('Alfa SRL','RO123','J40/1','Str. A 1','Cluj','RO01BT','BT','1','PJ')",
				"select Nume,CodFiscal,NrReg,Sediu,Judet,Cont,Banca,PF,Email,Id,AdresaL,Tel1,Tel2,CodC from clienti where IdFirma=1 order by Nume collate nocase", "Alfa SRL|RO123|J40/1|Str. A 1|Cluj|RO01BT|BT|PJ||1||||"),
			("insert into clienti_puncte_de_lucru (Nume,Adresa) values ('Depozit','Str. B 2')", "select Nume,Adresa,Id from clienti_puncte_de_lucru", "Depozit|Str. B 2|1"),
			("insert into furnizori (Nume,Cod,AutoNr,IdFirma) values ('Beta SA','RO456','1','1')", "select Nume,AutoNr,Id from furnizori where IdFirma=1 order by Nume collate nocase", "Beta SA|1|1"),
			("insert into agenti (Nume,Observatii,IdFirma) values ('Popescu','zona N','1')", "select Id,Nume,Observatii from agenti where IdFirma=1 order by Nume collate nocase", "1|Popescu|zona N"),
			("insert into agenti_clienti (IdAg,IdCl) values ('1','1')", "select A.IdAg,B.Nume from agenti_clienti A left join clienti B on A.IdCl=B.Id order by IdAg", "1|Alfa SRL"),
			("insert into angajati (Nume,Bi,Functie,IdFirma) values ('Ion Pop','AB1','casier','1')", "select Nume,Bi,Functie,Id from angajati where IdFirma=1 order by Nume collate nocase", "Ion Pop|AB1|casier|1"),
			("insert into delegati (Nume,IdFirma) values ('Vasile','1')", "select Nume from delegati where IdFirma=1 order by Nume collate nocase", "Vasile"),
			("insert into produse (Nume,Cod,CodP,UM,Tip,IdCat,CotaTVA,Obs1,Obs2,Val,ValTVA,IdFirma,Kg) values ('Zahar','Z1','P1','kg','1','1','19%','alb','vrac','10.5','12.5','1','1.5')",
				"select Nume,Val,Mon,UM,Id,Tip,Obs1,Obs2,Cod,ValTVA,CodP from produse where IdFirma=1 and Tip=1 order by Nume collate nocase", "Zahar|10.5|RON|kg|1|1|alb|vrac|Z1|12.5|P1"),
			("insert into categorii_produse (IdCat,Nume,Dep) values ('-1','Alimente','2')", "select B.Dep from produse A left join categorii_produse B on A.IdCat=B.Id where A.Nume='Zahar'", "2"),
			("delete from produseClient where IdProd=1", "select count(*) from produseClient", "0"),
			("delete from stoc_factura where IdProd=1", "select count(*) from stoc_factura", "0"),
			("insert into facturi (Cumparator,NrReg,CodFiscal,Sediu,Judet,Cont,Banca,ValTotala,ValTVA,SerieFac,NrFac,An,Luna,Zi,NrChit,SerieChit,Status,Delegat,Act,PF,Mon,IdFirma,TVA_text,AnS,LunaS,ZiS,Obs,Plata) values ('Alfa SRL','J40/1','RO123','Str. A 1','Cluj','RO01BT','BT','100.5','19.25','FA','7','2024','3','15','7','CH','0','Vasile','CI','PJ','RON','1','19%','2024','4','14','obs','Numerar')",
				"select Cumparator,ValTotala + ValTVA - ValD,SerieFac,NrFac,An,Luna,Zi,Mon,BF,Status,ValD,Obs,AnS,LunaS,ZiS,ValTotala,ValTVA,Id from facturi where (Status=0 or Status=1 or Status=4 or Status=7) and IdFirma=1 and Mon='RON'", "Alfa SRL|119.75|FA|7|2024|3|15|RON||0|0|obs|2024|4|14|100.5|19.25|1"),
			("insert into facturi_prod (SerieFac,NrFac,NumeProd,UM,Cantitate,Pret,ValTotal,ValTVA,IdFirma,TVA_text) values ('FA','7','Zahar','kg','2.5','40.2','100.5','19.25','1','19%')",
				"select NumeProd,UM,Cantitate,Pret,ValTotal,ValTVA,Cod,TVA_text,'','',ValD,NumeDis,CodP,CotaTVA,IdProd,IdG from facturi_prod where IdFirma=1 and SerieFac='FA' and NrFac=7", "Zahar|kg|2.5|40.2|100.5|19.25||19%|||0||||-1|-1"),
			("insert into facturi_inc_imp (IdFact,TipFact,IdIncasare,TipIncasare,Suma,IdCl) values ('1','FF','1','CH','119.75','1')", "select sum(Suma) from facturi_inc_imp where IdFact=1", "119.75"),
			("insert into chitante (Serie,Numar,An,Luna,Zi,Nume,Adresa,Valoare,Tip,Mon,IdFirma) values ('CH','7','2024','3','15','Alfa SRL','Str. A 1 Cluj',100.5 + 19.25,'Contravaloare factura FA 7','RON','1')",
				"select Serie,Numar,Valoare,Tip,Nume from chitante where IdFirma=1 and Mon='RON' and Status=0 and An=2024 and Luna=3 and Zi=15 order by Serie,Numar", "CH|7|119.75|Contravaloare factura FA 7|Alfa SRL"),
			("insert into incasari_plati (Nume,Tip,IdFirma) values ('Casa','0','1')", "select Nume,Tip,Id from incasari_plati where IdFirma=1 order by Tip,Nume collate nocase", "Casa|0|1"),
			("insert into dispozitii (Nume,Plata,An,Luna,Zi,Suma,Exp,IdFirma,Mon,Bi,Functie,TipAct,NrAct,IdIncPl) values ('Ion Pop','1','2024','3','15','50.25','avans','1','RON','AB1','casier','0','A1','1')",
				"select A.Nume,Plata,Suma,Exp,TipAct,NrAct,B.Nume from dispozitii A left join incasari_plati B on A.IdIncPl=B.Id where A.IdFirma=1 and Mon='RON' and An=2024 and Luna=3 and Zi=15 order by Plata,An,Luna,Zi,A.Id", "Ion Pop|1|50.25|avans|0|A1|Casa"),
			("insert into client_oper (Nume,Suma,TipDoc,NrDoc,An,Luna,Zi,Moneda,Obs,IdCl,IdFirma) values ('Alfa SRL','30.5','Cash','12','2024','3','15','RON','rest','1','1')",
				"select TipDoc,NrDoc,Suma,Obs,Nume from client_oper where IdFirma=1 and Moneda='RON' and TipDoc='Cash' and An=2024 and Luna=3 and Zi=15 order by NrDoc", "Cash|12|30.5|rest|Alfa SRL"),
			("insert into alte_op (Nume,Val,Tip,NrDoc,An,Luna,Zi,Moneda,Exp,IdFirma) values ('Banca','20.75','Cash','3','2024','3','15','RON','comision','1')",
				"select Nume,Val,Tip,NrDoc,An,Luna,Zi,Moneda,Exp from alte_op A where A.IdFirma=1 and A.Moneda='RON' and ((IdFr=0 and Nume='Banca') or IdFr=5) order by An,Luna,Zi", "Banca|20.75|Cash|3|2024|3|15|RON|comision"),
			("insert into biletOrdin (Banca,Suma,Mon,Tip,AnS,LunaS,ZiS,IdFirma,Client) values ('BT','1500.5','RON','1','2024','4','30','1','Alfa SRL')",
				"select Banca,Suma,Mon,Tip,AnS,LunaS,ZiS,Client,Id from biletOrdin where IdFirma=1 and Tip=1 order by AnS,LunaS,ZiS,Banca,Client,Id", "BT|1500.5|RON|1|2024|4|30|Alfa SRL|1"),
			("insert into facturi_furnizori (IdFr,Serie,An,Luna,Zi,Suma,Val,Tva,Moneda,Obs,IdFirma) values ('1','F 12','2024','3','10','119.5','100.5','19','RON','marfa','1')",
				"select B.Nume,A.An,A.Luna,A.Zi,A.Suma,A.Moneda,A.Val,A.Tva,A.Serie,A.Obs,A.Id,A.Status,A.IdPlata,A.AnS,A.LunaS,A.ZiS from facturi_furnizori A left join furnizori B on A.IdFr=B.Id where A.IdFirma=1 and A.IdFr=1 order by A.An,A.Luna,A.Zi,A.Id", "Beta SA|2024|3|10|119.5|RON|100.5|19|F 12|marfa|1|0|0|||"),
			("insert into nir_gestiune (Nume,IdFirma,Fact) values ('Gestiune 2','1','1')", "select Nume,Id from nir_gestiune where IdFirma=1 order by Nume collate nocase", "Gestiune 1|1;Gestiune 2|2"),
			("insert into nir (Nr,An,Luna,Zi,Furnizor,Auto,TipDoc,NrDoc,Valoare,IdFirma,IdG,ValoareTva) values ('1','2024','3','10','Stoc initial','-','Factura Fiscala','F 12','100.5','1','1','119.75')",
				"select Furnizor,An,Luna,Zi,ValoareTVA,'RON',Valoare,ValoareTVA-Valoare,NrDoc,Obs,Id,Status,IdPlata,Nr,TipDoc,AnS,LunaS,ZiS,AnF,LunaF,ZiF from nir A where A.IdFirma=1 order by An,Luna,Zi", "Stoc initial|2024|3|10|119.75|RON|100.5|19.25|F 12||1|0|0|1|Factura Fiscala||||||"),
			("insert into nir_prod (IdNir,IdProd,UM,PretUF,TVAU,PretUC,ValoareUF,ValoareUC,Mon,PretVF,TVAV,PretVC,ValoareVF,ValoareVC,CantD,CantR,CantRamasa) values ('1','1','kg','10.1','1.92','12.02','25.25','30.05','RON','12','2.28','14.28','30','35.7','2.5','2.5','2.5')",
				"select '',A.Furnizor,A.Nr,A.An,A.Luna,A.Zi,C.Nume,B.CantR,B.ValoareUF,B.ValoareUC,B.Mon,A.TipDoc,A.NrDoc,C.Cod,C.CodP from nir A,nir_prod B,produse C where A.Id=B.IdNir and B.IdProd=C.Id and A.IdFirma=1 order by A.An,A.Luna,A.Zi,A.Nr,A.Id", "|Stoc initial|1|2024|3|10|Zahar|2.5|25.25|30.05|RON|Factura Fiscala|F 12|Z1|P1"),
			("insert into nir_op (IdNir,CantD,PretUF,ValoareUF,ValoareUC) values ('1','2','10.25','20.5','24.5')",
				"select A.Id,A.Furnizor,B.Cod,A.Valoare,A.ValoareTVA-A.Valoare,0,C.CantD,C.PretUF,C.ValoareUF,C.ValoareUC-C.ValoareUF,0,'',A.NrDoc,'','',A.An,A.Luna,A.Zi from nir A left join nir_op C on A.Id=C.IdNir left join furnizori B on A.IdFr=B.Id where A.TipDoc='Factura Fiscala' order by A.An,A.Luna,A.Zi,A.NrDoc", "1|Stoc initial||100.5|19.25|0|2|10.25|20.5|4|0||F 12|||2024|3|10"),
			("insert into oferte (NumeCump,CodF,An,Luna,Zi,Numar,Val,ValTva,C1,Mon) values ('Alfa SRL','RO123','2024','3','1','5','20.5','3.5','livrare','RON')",
				"select NumeCump,CodF,NrReg,Sediu,Judet,Cont,Banca,Obs,An,Luna,Zi,Numar,Val,ValTva,C1,C2,C3,C4,C5,C6,Mon,Val+ValTVA from oferte where Id=1", "Alfa SRL|RO123|||||||2024|3|1|5|20.5|3.5|livrare||||||RON|24"),
			("insert into oferte_prod (IdOferta,NumeProd,CodE,CodP,IdProd,Um,Cant,Pft,Val,ValTva,Tva_text) values ('1','Zahar','594','P1','1','kg','2','10.25','20.5','3.5','19%')",
				"select NumeProd,CodE,CodP,IdProd,Um,Cant,Pft,Val,ValTva,Tva_text from oferte_prod where IdOferta=1 order by Id", "Zahar|594|P1|1|kg|2|10.25|20.5|3.5|19%"),
			("delete from devize", "select count(*) from devize", "0"),
			("delete from devize_prod", "select count(*) from devize_prod", "0"),
			("delete from bon where IdFirma=1", "select count(*) from bon", "0"),
			("delete from bon_prod where IdBon in (0)", "select count(*) from bon_prod", "0"),
			("delete from raport_productie where IdFirma=1", "select count(*) from raport_productie", "0"),
			("delete from raport_productie_prod where IdRaport in (0)", "select count(*) from raport_productie_prod", "0"),
			("delete from pv_modificare_pret where IdFirma=1", "select count(*) from pv_modificare_pret", "0"),
			("delete from pv_modificare_pret_prod where IdPV in (0)", "select count(*) from pv_modificare_pret_prod", "0"),
			("delete from optimizare_stoc", "select count(*) from optimizare_stoc", "0"),
			("delete from optimizare_stoc_prod", "select count(*) from optimizare_stoc_prod", "0"),
			("insert into eFactura_xml (RaspunsXML) values ('<x/>')", "select RaspunsXML,Id from eFactura_xml", "<x/>|1"),
			("insert into eFactura_loguri (IdFac,Tip,Raspuns,IdDescarcare,IndexIncarcare,IdRequestXML,DataLog) values ('1','Raspuns factura IndexIncarcare','ok','3001','5001','1','2024-03-15 10:00')",
				"select A.IdDescarcare,B.RaspunsXML,A.IndexIncarcare from eFactura_loguri A left join eFactura_xml B on A.IdRequestXML=B.Id where A.IdFac=1 and A.Tip in ('Raspuns factura IndexIncarcare OAUTH 2.0','Raspuns factura IndexIncarcare') and A.Raspuns='ok' order by A.DataLog desc", "3001|<x/>|5001"),
			("insert into raspunsuri_eFactura (fisier) values (x'504b')", "select fisier from raspunsuri_eFactura", "PK"),
		};

		/// <summary>
		/// Rows of Date run in order on one shared database, and several rely on earlier ones.
		/// agenti_clienti joins the clienti row with Id 1, categorii_produse is read through the
		/// produse row named Zahar, and dispozitii joins the Casa row of incasari_plati. Reordering
		/// or removing a row can break the reads that follow it.
		/// </summary>
		[Fact]
		public void BazaNouaPrimesteScrierileSiCitirileProgramului()
		{
			// Comun.BazaNoua gives a freshly created database, so expected rows include its seeded
			// content. valute already holds CHF, EUR, GBP and USD besides the inserted HUF.
			// nir_gestiune already holds Gestiune 1 with Id 1, which makes the inserted row Id 2.
			MidBase mb = new MidBase(Program.GetConect(Comun.BazaNoua()));
			// Failures are collected rather than asserted one by one, so a single run lists every
			// table whose write or read went wrong.
			List<string> gresite = new List<string>();
			foreach (var (scrie, citeste, asteptat) in Date)
			{
				// A write that fails is reported even if the read still matches, since the
				// expected rows could already come from the new database.
				bool ok = mb.ExecSqlFara(scrie);
				// Rows are joined with ';' and columns with '|'. A NULL column comes back as
				// DBNull, whose text is empty, which gives the runs of '||' in the expected
				// strings. Blobs come back as byte[] and are decoded as UTF-8, so x'504b' reads as
				// 'PK'. Computed columns carry worked numbers: facturi gives 100.5 + 19.25 - 0 =
				// 119.75, nir gives 119.75 - 100.5 = 19.25, nir_op gives 24.5 - 20.5 = 4 and
				// oferte gives 20.5 + 3.5 = 24.
				string rez = string.Join(";", mb.ExecSql(citeste).Cast<ArrayList>().Select(r => string.Join("|", r.Cast<object>().Select(o => o is byte[] b ? Encoding.UTF8.GetString(b) : o.ToString()))));
				// GlobalClass.GlobalErr is appended so the last database error appears beside the
				// statement that failed.
				if (!ok || rez != asteptat) gresite.Add(scrie + " => " + rez + " " + GlobalClass.GlobalErr);
			}
			Assert.True(gresite.Count == 0, string.Join("\n", gresite));
		}
	}
}
