using UnityEngine;

/// <summary>
/// Drives an enemy car; a wrecked enemy switches it off.
/// </summary>
public class AIScript : MonoBehaviour
{
}
