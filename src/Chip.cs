using UnityEngine;

public class Chip : MonoBehaviour
{
    /// <summary>
    /// Colour id, 0 to 5.
    /// </summary>
    public int id;
    /// <summary>
    /// "Blue", "Green" or "Yellow" for a special chip, from SpecialChipGenerator.
    /// </summary>
    public string special;
}
