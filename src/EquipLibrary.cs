using System.Collections.Generic;

/// <summary>
/// Every weapon of the game.
/// </summary>
public class EquipLibrary {
	internal List<PirateEquip> ITEMS = new List<PirateEquip>();
}
