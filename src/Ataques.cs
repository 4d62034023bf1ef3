using UnityEngine;

/// <summary>
/// Holds the weapon id the attacks use; randomSuitGirl sets it to match the chosen weapon.
/// </summary>
public class Ataques : MonoBehaviour
{
	public int idWeapon;
}
