-- KODY database: the code tables the program reads and writes (MariaDB standing in for SQL Server).
-- Column order follows the program's positional INSERTs; tmst char(24) is the row key
-- (convert(char(24),current_timestamp,113)); logical flags are '.T.'/'.F.' text, dates dd.mm.yyyy text.
CREATE TABLE kniznica (tmst char(24), tabulka char(30), podmienka varchar(250), popis char(60));
CREATE TABLE kody (tmst char(24), kod char(20), heslo char(20), priezvisko char(30), fyz char(3), prav char(3),
  podmienka varchar(250), rozdel int, ibacitanie char(3), system char(3), allpopl char(3), sqlmeno char(20),
  chkdzn char(3), kod_posta char(20), hesloold char(20), rozne char(60), chkkomplex char(3), flag2 char(3),
  flag3 char(3), flag4 char(3), flag5 char(3), flag6 char(3), flag7 char(3), flag8 char(3), komentar char(60),
  telefon char(20), chkspisspravca char(1), spisks char(5), spisrozdel char(5), flag9 char(1), flag10 char(1),
  spisrok int, email char(60));
CREATE TABLE pristup (tmst char(24), kod char(20), program char(20), pristup char(20), popis char(60), spis int);
CREATE TABLE pristup_opbk (tmst char(24), kod char(20), program char(20), pristup char(20), popis char(60));
CREATE TABLE cispristup (tmst char(24), program char(20), pristup char(20), popis char(60), meno char(30),
  format char(20), ksymbol char(10), datum_su char(10), spis int, blokuj char(3), predpis char(20), a_rok char(4),
  typ_ws char(10), reg_plan_id char(20), zrusene char(3));
CREATE TABLE program (tmst char(24), program char(30));
CREATE TABLE ksymbol (tmst char(24), ks char(5), _popis char(60));
CREATE TABLE cispokuta (tmst char(24), ks char(5), popis char(60));
CREATE TABLE cispenale (tmst char(24), popis char(60), ks char(5));
CREATE TABLE cisdoklady (tmst char(24), popis char(60), ks char(5));
CREATE TABLE cisnedopl (tmst char(24), popis char(60), ks char(5));
CREATE TABLE cisdovpredpis (tmst char(24), popis char(60), ks char(5));
CREATE TABLE koef (tmst char(24), skratka char(10), druh char(10), popis char(60), p75 decimal(13,2),
  pzakl decimal(13,2), ppodn decimal(13,2), pobyv decimal(13,2), pperc decimal(13,2), param1 decimal(13,2),
  param2 decimal(13,2), kataster char(10));
CREATE TABLE nazku (tmst char(24), nazku char(40), cislo char(10));
CREATE TABLE cisverej (tmst char(24), popis char(60));
CREATE TABLE cisvzn (tmst char(24), ks char(5), rozdel char(5), kod char(10), osobaprav char(3), druhdokladu char(10),
  cislo char(20), text char(100), datplatod char(10), datplatdo char(10));
CREATE TABLE cisbanucet (tmst char(24), ks char(5), rozdel char(5), kod char(10), osobaprav char(3), druhdokladu char(10),
  ucet char(30), iban char(34), bic char(11), nazovbanky char(60), pobockabanky char(60), konsym char(4),
  datplatod char(10), datplatdo char(10));
CREATE TABLE cisveduci (id int AUTO_INCREMENT PRIMARY KEY, tmst char(24), ks char(5), rozdel char(5), kod char(10),
  osobaprav char(3), druhdokladu char(10), meno varchar(100), funkcia varchar(100), datplatod char(10),
  datplatdo char(10), obrpodp char(100), obrpecat char(100));
CREATE TABLE cisveducizastupenie (id int AUTO_INCREMENT PRIMARY KEY, tmst char(24), id_cisveduci int, ks char(5),
  rozdel char(5), kod char(10), osobaprav char(3), druhdokladu char(10), meno varchar(100), funkcia varchar(100),
  datplatod char(10), datplatdo char(10), obrpodp char(100), obrpecat char(100));
CREATE TABLE cisfinkon (tmst char(24), ks char(5), rozdel int, meno char(60), funkcia char(60),
  datplatod char(10), datplatdo char(10));
CREATE TABLE sqfilter (tmst char(24), okno char(60), ks char(5), popis char(60), filter1 varchar(250), filter2 varchar(250));
CREATE TABLE p_zurnal (tmstpov char(24), datum char(10), cas char(8), kod char(20), rodcis int, cinnost char(10),
  skupina char(10), objekt char(30), saldo decimal(15,2), ks char(5));

INSERT INTO kniznica VALUES
 ('01 Jan 2025 08:00:00:001','kody','','Kódy užívateľov'),
 ('01 Jan 2025 08:00:00:002','pristup','','Prístup'),
 ('01 Jan 2025 08:00:00:003','pristup_opbk','','Prístup OPBK'),
 ('01 Jan 2025 08:00:00:004','cispristup','','Číselník prístupu'),
 ('01 Jan 2025 08:00:00:005','program','','Programy'),
 ('01 Jan 2025 08:00:00:006','ksymbol','','Konštantné symboly'),
 ('01 Jan 2025 08:00:00:007','cispokuta','','Pokuty'),
 ('01 Jan 2025 08:00:00:008','cispenale','','Penále'),
 ('01 Jan 2025 08:00:00:009','cisdoklady','','Doklady'),
 ('01 Jan 2025 08:00:00:010','cisnedopl','','Nedoplatky'),
 ('01 Jan 2025 08:00:00:011','cisdovpredpis','','Dovyrubený predpis'),
 ('01 Jan 2025 08:00:00:012','koef','','Koeficienty'),
 ('01 Jan 2025 08:00:00:013','nazku','','Katastre'),
 ('01 Jan 2025 08:00:00:014','cisverej','','Verejné priestranstvo'),
 ('01 Jan 2025 08:00:00:015','cisvzn','','VZN'),
 ('01 Jan 2025 08:00:00:016','cisbanucet','','Bankové účty'),
 ('01 Jan 2025 08:00:00:017','cisveducizastupenie','','Vedúci zastúpenie'),
 ('01 Jan 2025 08:00:00:018','cisveduci','','Vedúci'),
 ('01 Jan 2025 08:00:00:019','cisfinkon','','Finančná kontrola');
