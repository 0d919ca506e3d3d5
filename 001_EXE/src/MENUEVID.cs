/*
 * Declares the table list window's menu. Each RegisterItem call adds one entry, giving its id, its
 * "Top|Item" caption path and the name of the window method the item calls. The four Rôzne
 * navigation entries call SkipPrevious, SkipNext, GoTop and GoBottom. The other entries call
 * methods named after their captions.
 */
using XSharp;
using VO;
using static KODY.Exe.Functions;

/// <summary>Menu of the table list window.</summary>
public class MENUEVID : Menu
{
	public MENUEVID(params __Usual[] args) : base(args)
	{
		RegisterItem(IDM_MENUEVID_Rôzne_Späť_ID, "Rôzne|Späť", "SkipPrevious");
		RegisterItem(IDM_MENUEVID_Rôzne_Dopredu_ID, "Rôzne|Dopredu", "SkipNext");
		RegisterItem(IDM_MENUEVID_Rôzne_Začiatok_ID, "Rôzne|Začiatok", "GoTop");
		RegisterItem(IDM_MENUEVID_Rôzne_Koniec_ID, "Rôzne|Koniec", "GoBottom");
		RegisterItem(IDM_MENUEVID_Rôzne_Nová_veta_ID, "Rôzne|Nová veta", "Rôzne_Nová_veta");
		RegisterItem(IDM_MENUEVID_Rôzne_Vymaž_vetu_ID, "Rôzne|Vymaž vetu", "Rôzne_Vymaž_vetu");
		RegisterItem(IDM_MENUEVID_Rôzne_Oprava_ID, "Rôzne|Oprava", "Rôzne_Oprava");
		RegisterItem(IDM_MENUEVID_Rôzne_Riadok_ID, "Rôzne|Riadok", "Rôzne_Riadok");
		RegisterItem(IDM_MENUEVID_Rôzne_Obraz_ID, "Rôzne|Obraz", "Rôzne_Obraz");
		RegisterItem(IDM_MENUEVID_Hľadaj_ID, "Hľadaj", "_Hľadaj");
		RegisterItem(IDM_MENUEVID_Pokračuj_ID, "Pokračuj", "_Pokračuj");
		RegisterItem(IDM_MENUEVID_Výber_ID, "Výber", "_Výber");
		RegisterItem(IDM_MENUEVID_Návrat_ID, "Návrat", "_Návrat");
	}
}
