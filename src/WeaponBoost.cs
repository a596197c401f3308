/// <summary>
/// A weapon's boost: index names it, chance is out of 100, data is what it gives.
/// </summary>
public class WeaponBoost {
	internal string index;
	internal int chance;
	internal int data;
}
