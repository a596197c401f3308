/// <summary>
/// One stack of the ship's cargo: index into the list that its category ("tiles", "passive") names.
/// </summary>
public class Item {
	internal int index;
	internal string category;
	internal int amount;
}
