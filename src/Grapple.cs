using UnityEngine;

/// <summary>
/// A grapple line, and the game object that it drags.
/// </summary>
public class Grapple {
	internal GameObject dragwith;
}
