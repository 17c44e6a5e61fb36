/*
 * A slot's x, y position and the Block on it, if any; GetBlock returns that field.
 */
using UnityEngine;

public class Slot : MonoBehaviour
{
    public int x;
    public int y;
    public Block block;

    public Block GetBlock()
    {
        return block;
    }
}
