/*
 * Builds the browse menu of the table windows. The constructor registers eighteen items with IDs
 * 201 to 218, each with a caption and the name of the window method it is tied to. Items 201 to
 * 211 share the "Rôzne|" caption prefix. Item 218 names _Návrat, which W_KSymbol overrides to
 * clear SQL_BYORDER and UnicavoFilter before closing.
 */
using XSharp;
using VO;

/// <summary>Browse menu of the table windows.</summary>
public class Z_UPDATEMENU : Menu
{
	public Z_UPDATEMENU(params __Usual[] args) : base(args)
	{
		RegisterItem(201, "Rôzne|Nová veta", "Rôzne_Nová_veta");
		RegisterItem(202, "Rôzne|Oprava", "Rôzne_Oprava");
		RegisterItem(203, "Rôzne|Vymaž vetu", "Rôzne_Vymaž_vetu");
		RegisterItem(204, "Rôzne|Vyplň", "Rôzne_Vyplň");
		RegisterItem(205, "Rôzne|Dopredu", "Rôzne_Dopredu");
		RegisterItem(206, "Rôzne|Späť", "Rôzne_Späť");
		RegisterItem(207, "Rôzne|Začiatok súboru", "Rôzne_Začiatok_súboru");
		RegisterItem(208, "Rôzne|Koniec súboru", "Rôzne_Koniec_súboru");
		RegisterItem(209, "Rôzne|Obraz", "Rôzne_Obraz");
		RegisterItem(210, "Rôzne|Riadok", "Rôzne_Riadok");
		RegisterItem(211, "Rôzne|Info", "Rôzne_Info");
		RegisterItem(212, "Hľadaj", "_Hľadaj");
		RegisterItem(213, "Pokračuj", "_Pokračuj");
		RegisterItem(214, "Filter", "_Filter");
		RegisterItem(215, "Tlač", "_Tlač");
		RegisterItem(216, "Index", "_Index");
		RegisterItem(217, "Suma", "_Suma");
		RegisterItem(218, "Návrat", "_Návrat");
	}
}
