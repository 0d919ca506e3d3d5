/*
 * Builds two menus. UHRMENU holds the four edit-window items 190 to 193. UPDMENU reuses IDs 201 to
 * 203 with Z_UPDATEMENU's captions, but its 204 names _Návrat instead of Rôzne_Vyplň.
 */
using XSharp;
using VO;

/// <summary>Menu of the edit windows.</summary>
public class UHRMENU : Menu
{
	public UHRMENU(params __Usual[] args) : base(args)
	{
		RegisterItem(190, "OK", "OK");
		RegisterItem(191, "Dopredu", "_Dopredu");
		RegisterItem(192, "Späť", "_Späť");
		RegisterItem(193, "Opustiť", "Opustiť");
	}
}

/// <summary>Menu of the saved filters list.</summary>
public class UPDMENU : Menu
{
	public UPDMENU(params __Usual[] args) : base(args)
	{
		RegisterItem(201, "Rôzne|Nová veta", "Rôzne_Nová_veta");
		RegisterItem(202, "Rôzne|Oprava", "Rôzne_Oprava");
		RegisterItem(203, "Rôzne|Vymaž vetu", "Rôzne_Vymaž_vetu");
		RegisterItem(204, "Návrat", "_Návrat");
	}
}
