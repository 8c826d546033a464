-- Schema bazei de date date.mid, aplicata de pornire cand fisierul lipseste.
-- Fiecare tabela si coloana este numita de SQL-ul programului; valorile se citesc ca text,
-- sumele si cantitatile sunt numeric cu 0 implicit (codul le aduna si le converteste fara verificare).

-- Setari: admin (licenta Data1/Data2, firma curenta), date_firma (IdVal -> valoare, pe firma), LastDate (MidBase)
create table admin (Nume text, Valoare text default '');
create table LastDate (LastModifiedTime integer, DayLastModified text);
create table date_firma (Id integer primary key, IdVal integer, Valoare text default '', IdFirma integer);
create table useri (Tip text);
create table jurnal (IdFirma integer, Utilizator text, Zi integer, Luna integer, An integer, Ora text, Tip text, Obs text);
create table codbare (IdFirma integer, IdMod integer, Nume text, Valoare text);
create table model_factura (Id integer primary key, Nume text);
create table model_ex (Id integer primary key, E1 text, E2 text, IdMod integer);
create table valute (Valuta text);
create table curs (An integer, Luna integer, Zi integer, Valuta text, Valoare numeric default 0);
create table cote_tva (Id integer primary key, TVA text);
create table plaje (IdFirma integer);
create table tipizat (IdFirma integer);

-- Parteneri si persoane
create table clienti (Id integer primary key, Nume text, CodFiscal text, NrReg text, Sediu text, Judet text, Tara text, Cont text, Banca text, IdFirma integer, PF text, Tel1 text, Tel2 text, ObsF text, AdresaL text, Email text, Discount numeric default 0, NrZile integer default 0, CodC text);
create table clienti_puncte_de_lucru (Id integer primary key, Nume text, Adresa text);
create table furnizori (Id integer primary key, Nume text, Cod text, AutoNr text, IdFirma integer);
create table agenti (Id integer primary key, Nume text, Observatii text, IdFirma integer);
create table agenti_clienti (IdAg integer, IdCl integer);
create table angajati (Id integer primary key, Nume text, Bi text, Functie text, IdFirma integer);
create table delegati (Nume text, IdFirma integer);

-- Produse (IdCat -1: fara categorie / categorie de la radacina)
create table categorii_produse (Id integer primary key, IdCat integer default -1, Nume text, Dep integer);
create table produse (Id integer primary key, IdFirma integer, Nume text, Cod text, CodP text, UM text, Mon text default 'RON', Tip integer default 1, IdCat integer default -1, CotaTVA text, Obs1 text, Obs2 text, Obs3 text, Obs4 text, Val numeric default 0, ValTVA numeric default 0, Val2 numeric default 0, Val2TVA numeric default 0, Val3 numeric default 0, Val3TVA numeric default 0, Kg numeric default 0, Accize numeric default 0);
create table produseClient (IdProd integer);
create table stoc_factura (IdProd integer);

-- Facturi (IdProd/IdG -1: produs fara legatura cu nomenclatorul / gestiunea; IdCl 0: client dupa nume)
create table facturi (Id integer primary key, Cumparator text, NrReg text, CodFiscal text, Sediu text, Judet text, Oras text, Cont text, Banca text, ValTotala numeric default 0, ValTVA numeric default 0, ValD numeric default 0, ValCash numeric default 0, ValCard numeric default 0, ValCec numeric default 0, ValTichet numeric default 0, SerieFac text, NrFac integer, An integer, Luna integer, Zi integer, HH integer, MM integer, SS integer, NrChit text, SerieChit text, Status integer default 0, Delegat text, Act text, PF text, Mon text, IdFirma integer, TVA_text text, AnS integer, LunaS integer, ZiS integer, Obs text, AlteObs text, Plata text, BF text, UserL text, Emisa text, IdCl integer default 0, IdAg integer default 0, IdIncasare integer default 0, IdPunct integer default 0);
create table facturi_prod (Id integer primary key, IdFac integer, SerieFac text, NrFac integer, NumeProd text, Cod text, CodP text, UM text, Cantitate numeric default 0, Pret numeric default 0, ValTotal numeric default 0, ValTVA numeric default 0, ValD numeric default 0, IdFirma integer, TVA_text text, CotaTVA text, NumeDis text, IdProd integer default -1, IdG integer default -1);
create table facturi_inc_imp (Id integer primary key, IdFact integer, TipFact text, IdIncasare integer, TipIncasare text, Suma numeric default 0, IdCl integer);
create table oferte (Id integer primary key, NumeCump text, CodF text, NrReg text, Sediu text, Judet text, Cont text, Banca text, Obs text, An integer, Luna integer, Zi integer, Numar integer, Val numeric default 0, ValTva numeric default 0, C1 text, C2 text, C3 text, C4 text, C5 text, C6 text, Mon text);
create table oferte_prod (Id integer primary key, IdOferta integer, NumeProd text, CodE text, CodP text, IdProd integer, Um text, Cant numeric default 0, Pft numeric default 0, Val numeric default 0, ValTva numeric default 0, Tva_text text);
create table devize (Id integer primary key);
create table devize_prod (Id integer primary key);

-- Casa si banca (Plata la dispozitii: 1 incasare, -1 plata; Status 0: document valabil / neplatit)
create table chitante (Id integer primary key, Serie text, Numar integer, An integer, Luna integer, Zi integer, Nume text, Adresa text, Valoare numeric default 0, Tip text, IdFirma integer, Mon text, Status integer default 0, CodFiscal text, NrReg text, IdCl integer default 0);
create table incasari_plati (Id integer primary key, Nume text, Tip integer, IdFirma integer);
create table dispozitii (Id integer primary key, Nume text, Plata integer, An integer, Luna integer, Zi integer, Suma numeric default 0, Exp text, IdFirma integer, Mon text, Bi text, Functie text, TipAct integer, NrAct text, IdIncPl integer default 0);
create table client_oper (Id integer primary key, Nume text, Suma numeric default 0, TipDoc text, NrDoc text, An integer, Luna integer, Zi integer, Moneda text, Obs text, IdCl integer default 0, IdFirma integer);
create table alte_op (Id integer primary key, Nume text, Val numeric default 0, Tip text, NrDoc text, An integer, Luna integer, Zi integer, Moneda text, Exp text, IdFr integer default 0, IdFirma integer);
create table biletOrdin (Id integer primary key, Banca text, Suma numeric default 0, Mon text, Tip integer, AnS integer, LunaS integer, ZiS integer, IdFirma integer, Client text);

-- Intrari: facturi de la furnizori, NIR-uri, gestiuni (IdFr 0: furnizor dupa nume)
create table facturi_furnizori (Id integer primary key, IdFr integer default 0, Serie text, An integer, Luna integer, Zi integer, Suma numeric default 0, Val numeric default 0, Tva numeric default 0, Moneda text, Obs text, Status integer default 0, IdPlata integer default 0, AnS integer, LunaS integer, ZiS integer, IdFirma integer);
create table nir_gestiune (Id integer primary key, Nume text, IdFirma integer, Fact integer);
create table nir (Id integer primary key, Nr integer, An integer, Luna integer, Zi integer, Furnizor text, Auto text, TipDoc text, NrDoc text, Valoare numeric default 0, IdFirma integer, IdG integer, ValoareTva numeric default 0, IdFr integer default 0, Status integer default 0, Obs text, IdPlata integer default 0, AnF integer, LunaF integer, ZiF integer, AnS integer, LunaS integer, ZiS integer);
create table nir_prod (IdNir integer, IdProd integer, UM text, PretUF numeric default 0, TVAU numeric default 0, PretUC numeric default 0, ValoareUF numeric default 0, ValoareUC numeric default 0, Mon text, PretVF numeric default 0, TVAV numeric default 0, PretVC numeric default 0, ValoareVF numeric default 0, ValoareVC numeric default 0, CantD numeric default 0, CantR numeric default 0, CantRamasa numeric default 0, CotaTVAI text);
create table nir_op (IdNir integer, CantD numeric default 0, PretUF numeric default 0, ValoareUF numeric default 0, ValoareUC numeric default 0);

-- Bonuri, productie, procese verbale de modificare pret, optimizarea stocului
create table bon (Id integer primary key, IdFirma integer);
create table bon_prod (IdBon integer);
create table raport_productie (Id integer primary key, IdFirma integer);
create table raport_productie_prod (IdRaport integer);
create table pv_modificare_pret (Id integer primary key, IdFirma integer);
create table pv_modificare_pret_prod (IdPV integer);
create table optimizare_stoc (Id integer primary key);
create table optimizare_stoc_prod (Id integer primary key);

-- e-Factura (raspunsurile descarcate se citesc ca octeti)
create table eFactura_loguri (IdFac integer, Tip text, Raspuns text, IdDescarcare text, IndexIncarcare text, IdRequestXML integer, DataLog text, UserL text);
create table eFactura_xml (Id integer primary key, RaspunsXML text);
create table raspunsuri_eFactura (fisier blob);
-- codurile UN/ECE ale unitatilor de masura (fereastra eFactura_um, folosite de eFactura.GetXmlFactura)
create table eFactura_um (IdFirma integer, UM text, Cod text);

-- Firma 1, asa cum DateFF.FirmeFacturaStoc creeaza o firma noua, si firma curenta
insert into admin (Nume,Valoare) values ('IdFirma','1');
insert into date_firma (IdVal,Valoare,IdFirma) values (1,'Firma mea',1);
insert into date_firma (IdVal,Valoare,IdFirma) values (12,'FACTURA',1);
insert into date_firma (IdVal,Valoare,IdFirma) values (9,'19%',1);
-- moneda nationala (DateFF: "Moneda nationala", IdVal 94), pe care facturile o scriu la totaluri si la suma in litere
insert into date_firma (IdVal,Valoare,IdFirma) values (94,'RON',1);
-- monedele ale caror cursuri le ia CursAct din fluxul BNR si pe care le ofera listele de monede
insert into valute (Valuta) values ('EUR'),('USD'),('GBP'),('CHF');
insert into nir_gestiune (Nume,IdFirma,Fact) values ('Gestiune 1',1,1);
