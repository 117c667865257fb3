using UnityEngine;

/// <summary>
/// Base of every canvas (screen) of the game.
/// </summary>
public class BaseUI : MonoBehaviour
{
}
