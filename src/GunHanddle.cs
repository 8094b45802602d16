using UnityEngine;

/// <summary>
/// A script of the player that the fail screen switches back on; nothing else of it is called.
/// </summary>
public class GunHanddle : MonoBehaviour {
}
