-- Schema bazei de date date.mid, aplicata de pornire cand fisierul lipseste.
create table admin (Nume text, Valoare text default '');
insert into admin (Nume,Valoare) values ('IdFirma','1');
create table LastDate (LastModifiedTime integer, DayLastModified text);
create table date_firma (Id integer primary key, IdFirma integer, IdVal integer, Valoare text default '');
insert into date_firma (IdFirma,IdVal,Valoare) values (1,1,'Firma mea');
create table facturi (Id integer primary key, IdFirma integer);
