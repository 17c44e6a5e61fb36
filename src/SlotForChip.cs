/*
 * Keeps the Chip held in a slot; GetChip returns that field as it was set.
 */
using UnityEngine;

public class SlotForChip : MonoBehaviour
{
    public Chip chip;

    public Chip GetChip()
    {
        return chip;
    }
}
