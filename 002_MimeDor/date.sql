-- Schema bazei de date date.mid, aplicata de pornire cand fisierul lipseste.
create table admin (Nume text, Valoare text default '');
insert into admin (Nume,Valoare) values ('IdFirma','1');
create table LastDate (LastModifiedTime integer, DayLastModified text);
create table date_firma (Id integer primary key, IdFirma integer, IdVal integer, Valoare text default '');
insert into date_firma (IdFirma,IdVal,Valoare) values (1,1,'Firma mea');
create table facturi (Id integer primary key, IdFirma integer);
-- citite de CitesteDate (agenti, nomenclatorul de produse)
create table agenti (Id integer primary key, Nume text default '', Observatii text default '', IdFirma integer);
create table produse (Id integer primary key, IdFirma integer, Nume text default '', Cod text default '', CodP text default '', UM text default '', Mon text default 'RON', Tip integer default 1, IdCat integer default -1, CotaTVA text default '', Obs1 text default '', Obs2 text default '', Val text default '0', ValTVA text default '0', Val2 text default '0', Val2TVA text default '0', Val3 text default '0', Val3TVA text default '0');
-- Stocul (Gestiune): intrari din nir/nir_prod (coloanele insertului din DateFF.4), iesiri din facturi/facturi_prod
create table nir (Id integer primary key, Nr text, An integer, Luna integer, Zi integer, Furnizor text, Auto text, TipDoc text, NrDoc text, Valoare numeric, IdFirma integer, IdG integer, ValoareTva numeric);
create table nir_prod (Id integer primary key, IdNir integer, IdProd integer, UM text, PretUF numeric, TVAU numeric, PretUC numeric, ValoareUF numeric, ValoareUC numeric, Mon text, PretVF numeric, TVAV numeric, PretVC numeric, ValoareVF numeric, ValoareVC numeric, CantD numeric, CantR numeric, CantRamasa numeric);
alter table facturi add column SerieFac text;
alter table facturi add column NrFac integer;
alter table facturi add column An integer;
alter table facturi add column Luna integer;
alter table facturi add column Zi integer;
alter table facturi add column Status integer;
alter table facturi add column Cumparator text;
alter table facturi add column Mon text;
create table facturi_prod (Id integer primary key, IdFac integer, IdProd integer default -1, IdG integer default -1, Cantitate numeric, Pret numeric, ValTotal numeric, ValTVA numeric);
