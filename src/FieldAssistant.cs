using UnityEngine;

/// <summary>
/// Builds the current level's field from LevelProfile.main.slots: one "Slot_x_y" object per slot
/// at local position (x, y), with a Block or Jelly child where the layout says so.
/// </summary>
public class FieldAssistant : MonoBehaviour
{
    public static FieldAssistant main;
    public static int height;

    public Field field;
    private SlotForChip[,] slotsForChip;

    void Awake()
    {
        main = this;
    }

    public void CreateField()
    {
        // Destroy waits for the end of the frame, so the old slots are hidden at once to keep
        // their blocks and jellies out of this frame's counts.
        foreach (Slot oldSlot in GetComponentsInChildren<Slot>(true))
        {
            oldSlot.gameObject.SetActive(false);
            Destroy(oldSlot.gameObject);
        }

        string[] rows = LevelProfile.main.slots;
        int width = LevelProfile.main.width;
        height = LevelProfile.main.height;
        // The first string is the top row, so row y is read from rows[height - 1 - y].
        bool[,] slots = new bool[width, height];
        for (int x = 0; x < width; x++)
            for (int y = 0; y < height; y++)
                slots[x, y] = rows[height - 1 - y][x] != '.';
        field = new Field(width, height, slots);

        slotsForChip = new SlotForChip[width, height];
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                if (!slots[x, y])
                    continue;
                GameObject slotObject = new GameObject("Slot_" + x + "_" + y);
                slotObject.transform.SetParent(transform, false);
                slotObject.transform.localPosition = new Vector3(x, y, 0);
                // x and y are set before SlotGenerator is added, because its Start reads them.
                Slot slot = slotObject.AddComponent<Slot>();
                slot.x = x;
                slot.y = y;
                slotsForChip[x, y] = slotObject.AddComponent<SlotForChip>();
                slotObject.AddComponent<SlotGenerator>();
                char cell = rows[height - 1 - y][x];
                if (cell == 'B')
                {
                    GameObject blockObject = new GameObject("Block");
                    blockObject.transform.SetParent(slotObject.transform, false);
                    slot.block = blockObject.AddComponent<Block>();
                }
                if (cell == 'J')
                {
                    GameObject jellyObject = new GameObject("Jelly");
                    jellyObject.transform.SetParent(slotObject.transform, false);
                    jellyObject.AddComponent<Jelly>();
                }
            }
        }

        for (int x = 0; x < width; x++)
            for (int y = 0; y < height; y++)
                if (slots[x, y])
                    GetNewSimpleChip(x, y, slotsForChip[x, y].transform.position);
    }

    /// <summary>
    /// Makes a chip in slot (x, y) at position: the tutorial layout's colour while the tutorial
    /// fills the field, else a random one of 6, and special when its scheduled point is reached.
    /// </summary>
    public Chip GetNewSimpleChip(int x, int y, Vector3 position)
    {
        SpecialChipGenerator.main.totalChipCreated++;
        GameObject chipObject = new GameObject("Chip");
        chipObject.transform.SetParent(slotsForChip[x, y].transform, false);
        chipObject.transform.position = position;
        Chip chip = chipObject.AddComponent<Chip>();
        slotsForChip[x, y].chip = chip;
        if (TutorialLevel.main.ShowTutorial())
            chip.id = TutorialLevel.main.GetTutorialChipId(x, y);
        else
            chip.id = Random.Range(0, 6);
        if (SpecialChipGenerator.main.canGenerateSpecialChip(LevelProfile.main.target))
            chip.special = SpecialChipGenerator.main.GetRandomSpecialChip();
        return chip;
    }
}
